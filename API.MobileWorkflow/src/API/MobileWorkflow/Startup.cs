/*
 * Configures the ASP.NET Core host for the mobile workflow API: it registers MVC with
 * FluentValidation and Newtonsoft JSON, the EF Core WorkflowContext, AutoMapper, the unit of work,
 * every request validator and every business-layer app service, then builds the request pipeline.
 * At startup the static ConnectionManager is seeded from the "ConnectionData" configuration
 * section. On each request an inline middleware overwrites that static state from the request
 * headers (culture, database server and name, client code, acting user, branch). It then rebuilds
 * the connection strings and runs pending EF migrations before passing the request on to routing,
 * authorization, JWTMiddleware and the controllers.
 */
using AutoMapper;
using BLL.Workflow;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using FluentValidation;
using FluentValidation.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using Models.Workflow.PurchasesRequests.Dto;
using System;
using System.Linq;
using Microsoft.OpenApi.Models;
using Models.Workflow.General;
using SharedKernel.Global;
using DALTATO.Integration;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Middleware;

namespace API.MobileWorkflow
{
    /// <summary>
    /// Startup class used by the host: the runtime calls ConfigureServices first and Configure
    /// afterwards, and both read the IConfiguration passed to the constructor.
    /// </summary>
    public class Startup
    {

        /// <summary>
        /// Reads the configured server name again on every access, so configuration reloads are
        /// picked up; the DbContext options use this value, not the per-request "dbServer" header.
        /// </summary>
        public string ServerName { get { return Configuration.GetValue<string>("ConnectionData:ServerName"); } }
        public string Database { get { return Configuration.GetValue<string>("ConnectionData:Database"); } }
        /// <summary>
        /// The host supplies the configuration; it is stored before any other member reads it,
        /// because the ServerName and Database getters depend on it.
        /// </summary>
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }
        public IConfiguration Configuration { get; }
        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            // Adds MVC with 3.0 compatibility and suffix-based view localization, so a view such
            // as Index.cshtml also has culture variants like Index.ar.cshtml. FluentValidation
            // then replaces the default MVC validation for models it handles, because the
            // DataAnnotations pass after it is switched off. Child properties are also validated
            // whenever a validator for their type is registered in AddValidator.
            _ = services.AddMvc(opt =>
             {
             }).SetCompatibilityVersion(CompatibilityVersion.Version_3_0)
               .AddViewLocalization(LanguageViewLocationExpanderFormat.Suffix)

               .AddFluentValidation(fv => { fv.RunDefaultMvcValidationAfterFluentValidationExecutes = false; fv.ImplicitlyValidateChildProperties = true; });


            // Registers WorkflowContext with a transient context lifetime and scoped options
            // lifetime. Each resolution yields a new context, while the options (and so the
            // connection string) are built once per service scope.
            _ = services.AddDbContext<WorkflowContext>(options =>
                 {
                     // The connection string comes from the configured ServerName and Database
                     // through ConnectionStringData, so this context always targets the configured
                     // database, even when a request sends "dbServer" or "dbName" headers.
                     options.UseSqlServer(ConnectionStringData.GetConnectionString(dbServer: ServerName, dbName: Database), x =>
                     {
                         // EF Core looks for migrations in the "Migrations.Workflow" assembly
                         // instead of the assembly that holds WorkflowContext; MigrateAsync in the
                         // request middleware depends on this.
                         x.MigrationsAssembly("Migrations.Workflow");
                     });
                 }, ServiceLifetime.Transient, ServiceLifetime.Scoped);

            // Seeds the static ConnectionManager with configured values at startup. The
            // per-request middleware overwrites the same fields before each request reaches a
            // controller.
            ConnectionManager.dbServer = Configuration.GetValue<string>("ConnectionData:ServerName");
            ConnectionManager.dbName = Configuration.GetValue<string>("ConnectionData:Database");
            ConnectionManager.dbClientServer = Configuration.GetValue<string>("ConnectionData:dbClientServer");
            // Called after the server, database and client server fields are assigned, so it runs
            // with the startup configuration values.
            ConnectionManager.SetAppConnectionString();



            // Controllers and views serialize with Newtonsoft.Json instead of System.Text.Json.
            services.AddControllersWithViews().AddNewtonsoftJson(options =>
             {

                 // When an entity graph refers back to an object already being written, that
                 // property is skipped instead of making serialization throw, so EF entities with
                 // navigation cycles can be returned.
                 options.SerializerSettings.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;
             });
            services.AddControllers();
            // Loads the AutoMapping profile explicitly and also scans the assembly containing
            // Startup for further AutoMapper profiles.
            services.AddAutoMapper(c => c.AddProfile<AutoMapping>(), typeof(Startup));
            // One UnitOfWork per request scope, so every app service resolved in the same request
            // shares it.
            services.AddScoped(typeof(IUnitOfWork), typeof(UnitOfWork));
            // The integration manager is also scoped per request, like the unit of work.
            services.AddScoped(typeof(IIntegrationManagerForCore), typeof(IntegrationManagerForCore));

            // Validators are registered before the app services; the order does not matter to the
            // container, because all registrations exist before the first resolution.
            AddValidator(services);
            AddAppServices(services);


            // Publishes a single OpenAPI document named "v1"; that name must match the
            // "/swagger/v1/swagger.json" path used by the Swagger UI in Configure.
            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo
                {
                    Version = "v1",
                    Title = "Mobile Workflow API",
                    Description = "A simple example For Mobile Workflow Web API",
                });
            });
        }
        /// <summary>
        /// Builds the pipeline in order: the Swagger JSON and UI, then the inline per-request setup
        /// middleware, then the developer exception page in Development. Routing, authorization,
        /// JWTMiddleware and controller endpoints come last. Every request that is not served by
        /// Swagger passes through the setup middleware before any controller runs.
        /// </summary>
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            // Enable middleware to serve generated Swagger as a JSON endpoint.
            app.UseSwagger(c =>
            {
                // Writes the document in Swagger 2.0 format instead of OpenAPI 3.
                c.SerializeAsV2 = true;
            });
            // Enable middleware to serve swagger-ui (HTML, JS, CSS, etc.),
            // specifying the Swagger JSON endpoint.
            app.UseSwaggerUI(c =>
            {
                c.SwaggerEndpoint("/swagger/v1/swagger.json", "MobileWorkflow");
                // An empty prefix serves the Swagger UI at the site root, so browsing to "/" opens
                // the API explorer.
                c.RoutePrefix = string.Empty;
            });

            // Per-request setup. It sets the culture from the "Culture" header and overwrites the
            // static ConnectionManager fields from the "dbServer", "dbName", "ClientCode",
            // "actionBy" and "BranchId" headers. It also reloads the ERP settings, rebuilds the
            // app and payroll connection strings and applies pending migrations, and only then
            // calls the next middleware.
            app.Use(async (context, next) =>
            {
                var culture = string.Empty;
                // When the header carries several values, only the first is used; a missing header
                // leaves the culture empty, so the thread culture is not changed.
                if (context.Request.Headers.TryGetValue("Culture", out Microsoft.Extensions.Primitives.StringValues cultureName))
                {
                    culture = cultureName.FirstOrDefault();
                }

                // Only a non-blank header changes the culture. "ar" in any letter case, for
                // example "AR", selects ar-EG, and any other non-blank value, such as "fr", falls
                // back to en-US.
                if (!string.IsNullOrWhiteSpace(culture))
                {
                    System.Globalization.CultureInfo defaultCulture = new System.Globalization.CultureInfo("en-US");
                    if (culture.ToLower() == "ar")
                    {
                        defaultCulture = new System.Globalization.CultureInfo("ar-EG");
                    }

                    // Both formatting culture and UI culture are set, so number and date
                    // formatting and resource lookup follow the header. In ASP.NET Core these
                    // values flow with the async execution context into the rest of this request.
                    System.Globalization.CultureInfo.CurrentCulture = defaultCulture;
                    System.Globalization.CultureInfo.CurrentUICulture = defaultCulture;
                }

                // Called before this request's header values are written into ConnectionManager.
                ConnectionManager.BeginRequest();
                var dbServer = string.Empty;

                if (context.Request.Headers.TryGetValue("dbServer", out Microsoft.Extensions.Primitives.StringValues dbServerValue))
                {
                    dbServer = dbServerValue.FirstOrDefault();
                }
                // A missing or blank "dbServer" header falls back to the configured server name,
                // so the field is never left empty just because the header is absent.
                ConnectionManager.dbServer = string.IsNullOrWhiteSpace(dbServer) ? Configuration.GetValue<string>("ConnectionData:ServerName") : dbServer;
                var dbName = string.Empty;
                if (context.Request.Headers.TryGetValue("dbName", out Microsoft.Extensions.Primitives.StringValues dbNameValue))
                {
                    dbName = dbNameValue.FirstOrDefault();
                }
                // Same fallback rule for the database name: the header wins only when it is
                // non-blank.
                ConnectionManager.dbName = string.IsNullOrWhiteSpace(dbName) ? Configuration.GetValue<string>("ConnectionData:Database") : dbName;
                int clientCode = 0;
                // ClientCode defaults to 0 when the header is absent. A value of "12" becomes 12,
                // while a non-numeric or empty value makes Convert.ToInt32 throw a
                // FormatException, which ends the request before next() is reached.
                if (context.Request.Headers.TryGetValue("ClientCode", out var clientCodeValue))
                {
                    clientCode = Convert.ToInt32(clientCodeValue.FirstOrDefault());
                }
                ConnectionManager.ClientCode = clientCode;

                int actionBy = 0;
                // The acting user id follows the same parsing rule: 0 when absent, and an
                // exception when the value is not an integer.
                if (context.Request.Headers.TryGetValue("actionBy", out var actionByValue))
                {
                    actionBy = Convert.ToInt32(actionByValue.FirstOrDefault());
                }
                ConnectionManager.ActionBy = actionBy;
                 
                int branchId = 0;
                // The branch id follows the same rule; 0 is stored whenever the header is missing.
                if (context.Request.Headers.TryGetValue("BranchId", out var branchIdValue))
                {
                    branchId = Convert.ToInt32(branchIdValue.FirstOrDefault());
                }
                ConnectionManager.BranchId = branchId; 
     
                // The ERP settings are re-read from configuration on every request and stored in
                // static AppConfiguration fields.
                AppConfiguration.ErpPhysicalPath = Configuration.GetValue<string>("ConnectionData:ErpPhysicalPath");
                // Trim is called on the configured URL directly, so this setting must exist; a
                // missing value throws a NullReferenceException here.
                AppConfiguration.ErpPublishURL =Configuration.GetValue<string>("ConnectionData:ErpPublishURL").Trim();

                var dbClientServerValue = Configuration.GetValue<string>("ConnectionData:dbClientServer");
                // When no separate client server is configured, the client server becomes the
                // server chosen for this request, which may come from the "dbServer" header.
                ConnectionManager.dbClientServer = string.IsNullOrWhiteSpace(dbClientServerValue) ? ConnectionManager.dbServer : dbClientServerValue;

                // The connection strings are rebuilt after every ConnectionManager field has been
                // assigned, so they use this request's server, database and client server.
                ConnectionManager.SetAppConnectionString();
                ConnectionManager.SetPayrollConnectionString();

                // A fresh scope from the root provider, separate from the request's own services,
                // so the WorkflowContext resolved here is disposed when the block ends, before the
                // controller runs.
                using (var scope = app.ApplicationServices.CreateScope())
                {
                    var dbContext = scope.ServiceProvider.GetRequiredService<WorkflowContext>();

                    try
                    {
                        // Applies any migrations not yet recorded in the configured workflow
                        // database; when none are pending this only checks the migration history.
                        // An error here propagates and the request does not reach the controllers.
                        await dbContext.Database.MigrateAsync();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                // Control reaches routing and the controllers only after culture, connection state
                // and migrations are all in place.
                await next();
            });

            // The developer exception page is added after the setup middleware, so it handles only
            // exceptions from the components that follow it.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }


            // UseRouting must come before UseAuthorization and UseEndpoints so the selected
            // endpoint and its metadata are known when authorization runs.
            app.UseRouting();
            app.UseAuthorization();
            // JWTMiddleware runs after routing and authorization and before the matched controller
            // action executes.
            app.UseMiddleware<JWTMiddleware>();
            app.UseEndpoints(endpoints =>
            {
                // Only attribute- or convention-routed controllers are mapped; no Razor Pages or
                // other endpoints are added here.
                endpoints.MapControllers();
            });
        }


        /// <summary>
        /// Registers one FluentValidation validator per request DTO as a transient service, so a
        /// new validator instance is created for each resolution. MVC finds these validators
        /// through the container when it binds action arguments.
        /// </summary>
        private static void AddValidator(IServiceCollection services)
        {
            // The master request validator applies wherever a WfMasterRequestDto is bound.
            services.AddTransient<IValidator<WfMasterRequestDto>, WfMasterRequestValidator>();
            services.AddTransient<IValidator<ChangeSectionDepartRequestDto>, ChangeSectionDepartRequestValidator>();
            services.AddTransient<IValidator<NewSectionDepartRequestDto>, NewSectionDepartRequestValidator>();
            services.AddTransient<IValidator<ScholarshipTypeDto>, ScholarshipTypeValidator>();
            services.AddTransient<IValidator<PermissionRequestDto>, PermissionRequestValidator>();
            services.AddTransient<IValidator<CombinedVacationRequestDto>, CombinedVacationRequestValidator>();
            // Detail-level validators like this one apply to items nested inside parent DTOs
            // because ImplicitlyValidateChildProperties is on; without this registration those
            // items would not be checked.
            services.AddTransient<IValidator<CombinedVacationsRequestDetailDto>, CombinedVacationRequestDetailValidator>();
            services.AddTransient<IValidator<FingerPrintRequestDto>, FingerPrintRequestValidator>();
            services.AddTransient<IValidator<OverTimeRequestDto>, OverTimeRequestValidator>();
            services.AddTransient<IValidator<PenaltyRequestDto>, PenaltyRequestValidator>();
            services.AddTransient<IValidator<PromotionRequestDto>, PromotionRequestValidator>();
            services.AddTransient<IValidator<GeneralRequestDto>, GeneralRequestValidator>();
            services.AddTransient<IValidator<ResignationRequestDto>, ResignationRequestValidator>();
            services.AddTransient<IValidator<FinancialPaymentHrRequestDto>, FinancialPaymentHrRequestValidator>();
            // The detail validator for HR financial payment lines works the same way for nested
            // detail items.
            services.AddTransient<IValidator<FinancialPaymentHrRequestDetailDto>, FinancialPaymentHrRequestDetailValidator>();
            // This validator is a class nested inside NewEmployeesRequestDto, so it is referenced
            // through the DTO type.
            services.AddTransient<IValidator<NewEmployeesRequestDto>, NewEmployeesRequestDto.NewEmployeesRequestValidator>();
            services.AddTransient<IValidator<AirTicketRequestDto>, AirTicketRequestValidator>();
            services.AddTransient<IValidator<AirTicketOfferDto>, AirTicketOfferValidator>();
            services.AddTransient<IValidator<BackToWorkRequestDto>, BackToWorkRequestValidator>();
            services.AddTransient<IValidator<IntroductionletterRequestDto>, IntroductionletterRequestValidator>();
            services.AddTransient<IValidator<MaintenancesRequestDto>, MaintenancesRequestValidator>();
            services.AddTransient<IValidator<MedicalInquiryRequestDto>, MedicalInquiryRequestValidator>();
            services.AddTransient<IValidator<MedicalInsuranceRequestDto>, MedicalInsuranceRequestValidator>();
            services.AddTransient<IValidator<PrintBusinessCardRequestDto>, PrintBusinessCardRequestValidator>();
            services.AddTransient<IValidator<ReimbursementRequestDto>, ReimbursementRequestValidator>();
            services.AddTransient<IValidator<ResidenceRequestDto>, ResidenceRequestValidator>();
            services.AddTransient<IValidator<ScholarshipRequestDto>, ScholarshipRequestValidator>();
            services.AddTransient<IValidator<VehiclesRequestDto>, VehiclesRequestValidator>();
            services.AddTransient<IValidator<BonusesRequestDto>, BonusesRequestValidator>();
            services.AddTransient<IValidator<PurchasesRequestDto>, PurchasesRequestValidator>();
            services.AddTransient<IValidator<NewJobRequestDto>, NewJobRequestValidator>();
            services.AddTransient<IValidator<TransferRequestDto>, TransferRequestValidator>();
            services.AddTransient<IValidator<CompensationRequestForADayOfRestDto>, CompensationRequestForADayOfRestValidator>();
            services.AddTransient<IValidator<ChangeDayoffRequestDto>, ChangeDayoffRequestValidator>();
            services.AddTransient<IValidator<FinancialPaymentRequestDto>, FinancialPaymentRequestValidator>();
            services.AddTransient<IValidator<FingerAreaEmployeeRequestDto>, FingerAreaEmployeeRequestValidator>();
            services.AddTransient<IValidator<LoanRequestDto>, LoanRequestValidator>();
            services.AddTransient<IValidator<FingerAreaCheckPointLogDto>, FingerAreaCheckPointLogValidator>();
            // The task force validator is also nested inside its DTO type.
            services.AddTransient<IValidator<TaskForceRequestDto>, TaskForceRequestDto.TaskForceRequestValidator>();
            services.AddTransient<IValidator<SocialCareRequestDto>, SocialCareRequestValidator>();
            // FingerAreaLogInProjectDto is validated by FingerAreaLogsValidator, whose name
            // differs from the DTO's.
            services.AddTransient<IValidator<FingerAreaLogInProjectDto>, FingerAreaLogsValidator>();
            services.AddTransient<IValidator<FollowRequestDto>, FollowRequestValidator>();
            services.AddTransient<IValidator<MissionRequestDto>, MissionRequestValidator>();

            // Validators for the circulars and decisions DTOs from Models.Workflow.General follow
            // the request validators.
            services.AddTransient<IValidator<CircularsDecisionTypeDto>, CircularsDecisionTypeValidator>();
            services.AddTransient<IValidator<CircularsDecisionDto>, CircularsDecisionValidator>();
        }

        /// <summary>
        /// Maps each app-service interface from BLL.Workflow._IAppServices to its implementation as
        /// a scoped service. One instance is shared within a request scope, so services resolved
        /// together also share the scoped UnitOfWork.
        /// </summary>
        private static void AddAppServices(IServiceCollection services)
        {
            // Signature services such as this one are registered alongside the request services
            // they belong to; controllers receive them by the interface type.
            services.AddScoped(typeof(BLL.Workflow._IAppServices.IMasterRequestsSignatureAppService), typeof(BLL.Workflow.AppServices.MasterRequestsSignatureAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.INewSectionDepartRequestAppService), typeof(BLL.Workflow.AppServices.AdministrativeRequests.NewSectionDepartRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IChangeSectionDepartRequestAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.ChangeSectionDepartRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.BasicData.IScholarshipTypeAppService),
                typeof(BLL.Workflow.AppServices.BasicData.ScholarshipTypeAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IMedicalInsuranceRequestAppService),
               typeof(BLL.Workflow.AppServices.AdministrativeRequests.MedicalInsuranceRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IScholarshipRequestAppService),
               typeof(BLL.Workflow.AppServices.AdministrativeRequests.ScholarshipRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IPrintBusinessCardRequestAppService),
              typeof(BLL.Workflow.AppServices.AdministrativeRequests.PrintBusinessCardRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IBackToWorkRequestAppService),
             typeof(BLL.Workflow.AppServices.AdministrativeRequests.BackToWorkRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IIntroductionletterRequestAppService),
             typeof(BLL.Workflow.AppServices.AdministrativeRequests.IntroductionletterRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IMedicalInquiryRequestAppService),
             typeof(BLL.Workflow.AppServices.AdministrativeRequests.MedicalInquiryRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IReimbursementRequestAppService),
             typeof(BLL.Workflow.AppServices.AdministrativeRequests.ReimbursementRequestAppService));

            // The attendance request services start here; each request type has its own app
            // service, and most also have a separate signatures service.
            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IPermissionRequestAppService),
                typeof(BLL.Workflow.AppServices.AttendanceRequests.PermissionRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IPermissionRequestSignaturesAppService),
               typeof(BLL.Workflow.AppServices.AttendanceRequests.PermissionRequestSignaturesAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.ICombinedVacationRequestAppService),
                typeof(BLL.Workflow.AppServices.AttendanceRequests.CombinedVacationRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.ICombinedVacationsRequestSignatureAppService),
                typeof(BLL.Workflow.AppServices.AttendanceRequests.CombinedVacationsRequestSignatureAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IFingerPrintRequestAppService),
                typeof(BLL.Workflow.AppServices.AttendanceRequests.FingerPrintRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IFingerPrintRequestSignaturesAppService),
                typeof(BLL.Workflow.AppServices.AttendanceRequests.FingerPrintRequestSignaturesAppService));

            // The financial request services come next, each paired with its signatures service
            // where one exists.
            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.ILoanRequestAppService),
                typeof(BLL.Workflow.AppServices.FinancialRequests.LoanRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.ILoanRequestSignaturesAppService),
                typeof(BLL.Workflow.AppServices.FinancialRequests.LoanRequestSignaturesAppService));

            
            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.IBonusesRequestAppService),
                typeof(BLL.Workflow.AppServices.FinancialRequests.BonusesRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.Academic.IAcademicResearchProfileAppService),
                typeof(BLL.Workflow.AppServices.Academic.AcademicResearchProfileAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IOverTimeRequestAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.OverTimeRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IOverTimeRequestSignaturesAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.OverTimeRequestSignaturesAppService));

            // The overtime requests use a third, final-signature service in addition to the
            // request and signatures services.
            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IOverTimeRequestFinalSignaturesAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.OverTimeRequestFinalSignaturesAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IPenaltyRequestAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.PenaltyRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IPenaltyRequestSignaturesAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.PenaltyRequestSignaturesAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IChangeEmployeeDataRequestAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.ChangeEmployeeDataRequestAppService));

            // The interface comes from the AttendanceRequests namespace, while its implementation
            // lives in AdministrativeRequests.AppServices.
            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IFingerAreaEmployeeAppService),
              typeof(BLL.Workflow.AppServices.AdministrativeRequests.FingerAreaEmployeeAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.IPromotionRequestAppService),
             typeof(BLL.Workflow.AppServices.FinancialRequests.PromotionRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.IPromotionRequestSignaturAppService),
                typeof(BLL.Workflow.AppServices.FinancialRequests.PromotionRequestSignaturAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.ICompensationDayOfRequestAppService),
             typeof(BLL.Workflow.AppServices.AttendanceRequests.CompensationDayOfRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.ICompensationDayOfRequestSignatureAppService),
               typeof(BLL.Workflow.AppServices.AttendanceRequests.CompensationDayOfRequestSignatureAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.ICompensationDayOfRequestFinalSignatureAppService),
                 typeof(BLL.Workflow.AppServices.AttendanceRequests.CompensationDayOfRequestFinalSignatureAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IChangeDayOffRequestAppService),
                typeof(BLL.Workflow.AppServices.AttendanceRequests.ChangeDayOffRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IChangeDayOffRequestSignatureAppService),
                typeof(BLL.Workflow.AppServices.AttendanceRequests.ChangeDayOffRequestSignatureAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IMaintenanceRequestAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.MaintenanceRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.ITimeSheetRequestDetailAppService),
              typeof(BLL.Workflow.AppServices.FinancialRequests.TimeSheetRequestDetailAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IGeneralRequestAppService),
              typeof(BLL.Workflow.AppServices.AdministrativeRequests.GeneralRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IVehicleRequestAppService),
              typeof(BLL.Workflow.AppServices.AdministrativeRequests.VehicleRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IResignationRequestAppService),
               typeof(BLL.Workflow.AppServices.AdministrativeRequests.ResignationRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IResignationRequestSignaturesAppService),
              typeof(BLL.Workflow.AppServices.AdministrativeRequests.ResignationRequestSignaturesAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IDisclaimerRequestAppService),
              typeof(BLL.Workflow.AppServices.AdministrativeRequests.DisclaimerRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IDisclaimerSignaturesAppService),
              typeof(BLL.Workflow.AppServices.AdministrativeRequests.DisclaimerSignaturesAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IResidenceRequestAppService),
              typeof(BLL.Workflow.AppServices.AdministrativeRequests.ResidenceRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.IFinancialPaymentHrRequestAppService),
               typeof(BLL.Workflow.AppServices.FinancialRequests.FinancialPaymentHrRequestAppService));

            // The recruitment services come next, and their class names end in "Service" rather
            // than "AppService".
            services.AddScoped(typeof(BLL.Workflow._IAppServices.RecruitRequests.ITransferRequestFromDepartmentService),
               typeof(BLL.Workflow.AppServices.RecruitRequests.TransferRequestFromDepartmentService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.IFinancialPaymentHrRequestAppService),
               typeof(BLL.Workflow.AppServices.FinancialRequests.FinancialPaymentHrRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.IFinancialPaymentRequestAppService),
            typeof(BLL.Workflow.AppServices.FinancialRequests.FinancialPaymentRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.RecruitRequests.INewEmployeesRequestService),
                typeof(BLL.Workflow.AppServices.RecruitRequests.NewEmployeesRequestService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IAirTicketRequestAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.AirTicketRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IAirTicketRequestSignaturesAppService),
                typeof(BLL.Workflow.AppServices.AdministrativeRequests.AirTicketRequestSignaturesAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.RecruitRequests.INewJobRequestAppService),
                typeof(BLL.Workflow.AppServices.RecruitRequests.NewJobRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.ITaskForceRequestAppService),
              typeof(BLL.Workflow.AppServices.AdministrativeRequests.TaskForceRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.RecruitRequests.INewEmployeesRequestService),
                typeof(BLL.Workflow.AppServices.RecruitRequests.NewEmployeesRequestService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.RecruitRequests.INewEmployeesRequestSignatureService),
               typeof(BLL.Workflow.AppServices.RecruitRequests.NewEmployeesRequestSignatureService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.ISocialCareRequestAppService),
               typeof(BLL.Workflow.AppServices.FinancialRequests.SocialCareRequestAppService));

            // The request type interface sits at the root of _IAppServices, while its
            // implementation is in the BasicData namespace.
            services.AddScoped(typeof(BLL.Workflow._IAppServices.IRequestTypeAppService),
               typeof(BLL.Workflow.AppServices.BasicData.RequestTypeAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IClientVacationsRequestSignatureAppService),
            typeof(BLL.Workflow.AppServices.AttendanceRequests.ClientVacationsRequestSignatureAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AdministrativeRequests.IFollowRequestAppService),
            typeof(BLL.Workflow.AppServices.AdministrativeRequests.FollowRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.FinancialRequests.IClientPromotionsRequestSignatureAppService),
            typeof(BLL.Workflow.AppServices.FinancialRequests.ClientPromotionsRequestSignatureAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.BasicData.IMissionPlaceAppService),
                typeof(BLL.Workflow.AppServices.BasicData.MissionPlaceAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IMissionRequestAppService),
                typeof(BLL.Workflow.AppServices.AttendanceRequests.MissionRequestAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.General.ICircularsDecisionTypeAppService),
                typeof(BLL.Workflow.AppServices.General.CircularsDecisionTypeAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.General.ICircularsDecisionAppService),
                typeof(BLL.Workflow.AppServices.General.CircularsDecisionAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.IFingerPrintInOutProjectAppService),
                typeof(BLL.Workflow.AppServices.FingerPrintInOutProjectAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.IFingerAreaAppService),
                typeof(BLL.Workflow.AppServices.FingerAreaAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.AttendanceRequests.IFingerprintsOutsideProjectAppService),
               typeof(BLL.Workflow.AppServices.AttendanceRequests.FingerprintsOutsideProjectAppService));

            // Shared workflow operations that are not tied to one request type are resolved
            // through IWfCommonAppService.
            services.AddScoped(typeof(BLL.Workflow._IAppServices.IWfCommonAppService),
               typeof(BLL.Workflow.AppServices.WfCommonAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.IBonusTypeAppService),
              typeof(BLL.Workflow.AppServices.BasicData.BonusTypeAppService));

            // The mobile app version service is registered like the others, with one instance per
            // request scope.
            services.AddScoped(typeof(BLL.Workflow._IAppServices.IMobileAppVersionAppService),
            typeof(BLL.Workflow.AppServices.MobileAppVersionAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.BasicData.IWfOtherEmployeeTrackAppService),
                typeof(BLL.Workflow.AppServices.BasicData.WfOtherEmployeeTrackAppService));


            services.AddScoped(typeof(BLL.Workflow._IAppServices.IChangeInOutAttendanceAppService),
                typeof(BLL.Workflow.AppServices.ChangeInOutAttendanceAppService));

            services.AddScoped(typeof(BLL.Workflow._IAppServices.BasicData.IWfEmployeeTrackAppService),
                typeof(BLL.Workflow.AppServices.BasicData.WfEmployeeTrackAppService));

            // The last registration is the contract renewal service, in the RecruitRequests
            // namespace.
            services.AddScoped(typeof(BLL.Workflow._IAppServices.RecruitRequests.IRenewContractRequestAppService),
                typeof(BLL.Workflow.AppServices.RecruitRequests.RenewContractRequestAppService));
        }
    }
}
