/*
 * Serves HTTP GET actions for the mobile workflow client that return lookup lists, per-user
 * request screen data, employee details and stored files, each read from an injected application
 * service. Every action forwards its query or path values to exactly one service call, sometimes
 * with the inherited ActionBy, ActionDate or a client-adjusted time. It then hands the result to
 * the inherited GetOk. Any exception from that call is caught and turned into a response by
 * awaiting the inherited GetProblem, so no action lets an exception escape. The controller keeps
 * no state beyond four injected services, and no action depends on another, so they can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// The base class supplies ActionBy, ActionDate, GetClientDateTime, GetOk and GetProblem, which
    /// every action below relies on. Changing how the base builds any of these changes every
    /// endpoint here at once.
    /// </summary>
    public class WfCommonController : DALTATOControllerBaseController
    {
        /// <summary>
        /// Most actions go through this common workflow service. Only the bonus and employee-track
        /// endpoints use the other three fields.
        /// </summary>
        private readonly IWfCommonAppService _appService;

        /// <summary>
        /// Used only by GetBonusTypes and GetBonusTypeByCode.
        /// </summary>
        private readonly IBonusTypeAppService _bonusAppService;
        /// <summary>
        /// Used only by GetOtherEmployeeTrack.
        /// </summary>
        private readonly IWfOtherEmployeeTrackAppService _otherEmployeeTrack;
        /// <summary>
        /// Used only by GetEmployeeTrack.
        /// </summary>
        private readonly IWfEmployeeTrackAppService _employeeTrack;


        /// <summary>
        /// Each service is stored once and never reassigned. The configuration and integration
        /// manager go straight to the base constructor and are not kept as fields here.
        /// </summary>
        public WfCommonController(IWfCommonAppService appService, IBonusTypeAppService bonusAppService, IWfOtherEmployeeTrackAppService otherEmployeeTrack, IWfEmployeeTrackAppService employeeTrack, IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
            _bonusAppService = bonusAppService;
            _otherEmployeeTrack = otherEmployeeTrack;
            _employeeTrack = employeeTrack;
        }



        /// <summary>
        /// The try/catch shape here is repeated by every action. The service call is synchronous,
        /// so the method awaits only inside the catch block, where GetProblem builds the error
        /// response. On success the service result is passed to GetOk unchanged.
        /// </summary>
        [HttpGet]
        [Route("GetAllCommonPermissionRequest")]
        public async Task<IActionResult> GetAllCommonPermissionRequest()
        {
            try
            {

                // The endpoint takes no query parameters. The inherited ActionBy is the only
                // input, so results differ between callers only through that value and the stored
                // data.
                PermissionRequestAllCommonDto result = _appService.GetAllCommonPermissionRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                // Catching Exception means a failure in the service is answered with whatever
                // GetProblem produces. It does not reach the framework's own error handling.
                return await GetProblem(ex);
            }
        }

      
        [HttpGet]
        [Route("GetAllCommonCombinedVacationRequest")]
        public async Task<IActionResult> GetAllCommonCombinedVacationRequest()
        {
            try
            {

                // Same shape as the permission bundle: ActionBy is the only argument.
                CombinedVacationRequestAllCommonDto result = _appService.GetAllCommonCombinedVacationRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

            
        [HttpGet]
        [Route("GetAllCommonFingerPrintRequest")]
        public async Task<IActionResult> GetAllCommonFingerPrintRequest()
        {
            try
            {

                // ActionBy is the only argument, so the bundle depends on that value and the
                // stored data.
                FingerPrintRequestAllCommonDto result = _appService.GetAllCommonFingerPrintRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        /// <summary>
        /// This is a plain lookup with no caller value passed. Every caller therefore gets the same
        /// list for the same stored data.
        /// </summary>
        [HttpGet]
        [Route("GetTimePermissionsKind")]
        public async Task<IActionResult> GetTimePermissionsKind()
        {
            try
            {

                // The list is returned as built by the service, with no filtering or sorting here.
                List<TimePermissionsKindDto> result = _appService.GetTimePermissionsKind();

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetTimePermissionsType")]
        public async Task<IActionResult> GetTimePermissionsType()
        {
            try
            {

                // No arguments; the kind and type lookups are two separate service calls with
                // separate endpoints.
                List<TimePermissionsTypeDto> result = _appService.GetTimePermissionsType();

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        


        [HttpGet]
        [Route("GetInsteadTimeSign")]
        public async Task<IActionResult> GetInsteadTimeSign()
        {
            try
            {
                // No arguments are passed, so the result does not depend on ActionBy.
                List<InsteadOFTimeSignDto> result = _appService.GetInsteadTimeSign();

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        /// <summary>
        /// employeeCode is bound by name from the request; nothing here checks it before the call.
        /// </summary>
        [HttpGet]
        [Route("GetEmployeeInfo")]
        public async Task<IActionResult> GetEmployeeInfo(int employeeCode)
        {
            try
            {
                // The second argument is fixed at 0, so callers cannot vary it through this
                // endpoint.
                EmployeeInfo employeeInfo = _appService.GetEmployeeInfo(employeeCode, 0);
                return GetOk(employeeInfo);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [HttpGet]
        [Route("GetEmployees")]
        public async Task<IActionResult> GetEmployees(int employeeCode)
        {
           
            try
            {

                // Only employeeCode is forwarded. Unlike the privilege-based employee list further
                // down, ActionBy is not passed.
                List<EmployeeLookupDto> result = _appService.GetEmployees(employeeCode);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }



        /// <summary>
        /// This is served by the dedicated employee-track service rather than the common one.
        /// </summary>
        [HttpGet]
        [Route("GetEmployeeTrack")]
        public async Task<IActionResult> GetEmployeeTrack(int employeeCode, int requestTypeCode)
        {
            try
            {
                // The third argument is pinned to false. The other-employee variant below lets the
                // caller set its own flag instead.
                WfEmpTrackGetCustomDto wfEmpTrack = _employeeTrack.GetEmployeeTrack(employeeCode, requestTypeCode, false);
                return GetOk(wfEmpTrack);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        /// <summary>
        /// isOverloadBudget defaults to false when the query omits it. Unlike GetEmployeeTrack, the
        /// service also receives otherCode.
        /// </summary>
        [HttpGet]
        [Route("GetOtherEmployeeTrack")]
        public async Task<IActionResult> GetOtherEmployeeTrack(int employeeCode, int requestTypeCode, int otherCode, bool isOverloadBudget = false)
        {
            try
            {
                // All four values are forwarded in their declared order. Any result type is
                // accepted because the local is declared with var.
                var wfEmpTrack = _otherEmployeeTrack.GetOtherEmployeeTrack(employeeCode, requestTypeCode, otherCode, isOverloadBudget);
                return GetOk(wfEmpTrack);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [HttpGet]
        [Route("GetPartShift")]
        public async Task<IActionResult> GetPartShift()
        {
            try
            {
                // This is a static lookup with no caller input.
                List<PartShiftDto> partShifts = _appService.GetPartShift();
                return GetOk(partShifts);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetMissionPlace")]
        public async Task<IActionResult> GetMissionPlace()
        {
            try
            {
                // All mission places are returned unfiltered. For the employee-specific variant
                // see GetMissionPlaceByLevel at the end of the class.
                List<MissionPlaceDto> missionPlaces = _appService.GetMissionPlace();
                return GetOk(missionPlaces);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetGeneralType")]
        public async Task<IActionResult> GetGeneralType()
        {
            try
            {
                // No arguments are passed; the list is the same for every caller.
                List<GeneralTypeDto> generalTypes = _appService.GetGeneralType();
                return GetOk(generalTypes);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetVacationType")]
        public async Task<IActionResult> GetVacationType()
        {
            try
            {
                // This is the full vacation type list. The next action calls a separate service
                // method for the by-time subset.
                List<VacationTypeDto> vacationTypes = _appService.GetVacationType();
                return GetOk(vacationTypes);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetVacationTypesByTime")]
        public async Task<IActionResult> GetVacationTypesByTime()
        {
            try
            {
                // A separate service method, so its filtering lives in the service and not here.
                List<VacationTypeDto> vacationTypes = _appService.GetVacationTypesByTime();
                return GetOk(vacationTypes);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetVacationTypeInfo")]
        public async Task<IActionResult> GetVacationTypeInfo(int id)
        {
            try
            {
                // The id query value is forwarded unchanged as the vacation type to look up.
                VacationTypeDto vacationType = _appService.GetVacationTypeInfo(id);
                return GetOk(vacationType);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        /// <summary>
        /// The route name and the service method differ. This GetYearsBySeason route calls
        /// GetYears, while the route named GetYears below calls GetDefaultYears. Keep that
        /// cross-mapping in mind when renaming either one.
        /// </summary>
        [HttpGet]
        [Route("GetYearsBySeason")]
        public async Task<IActionResult> GetYearsBySeason()
        {
            try
            {
                List<LookupDto> years = _appService.GetYears();
                return GetOk(years);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetYears")]
        public async Task<IActionResult> GetYears()
        {
            try
            {
                // The service method called here is GetDefaultYears, not GetYears.
                List<LookupDto> years = _appService.GetDefaultYears();
                return GetOk(years);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetMonths")]
        public async Task<IActionResult> GetMonths()
        {
            try
            {
                // Returns the month lookup with no caller input.
                List<LookupDto> months = _appService.GetMonths();
                return GetOk(months);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetMonthsAfterClosingMonth")]
        public async Task<IActionResult> GetMonthsAfterClosingMonth()
        {
            try
            {
                // Declared with var, so the response shape follows whatever the service returns.
                var months = _appService.GetMonthsAfterClosingMonth();
                return GetOk(months);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetClosingYear")]
        public async Task<IActionResult> GetClosingYear()
        {
            try
            {
                // A bare int is wrapped by GetOk instead of a DTO, so clients receive a single
                // number.
                int year = _appService.GetClosingYear();
                return GetOk(year);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetClosingMonth")]
        public async Task<IActionResult> GetClosingMonth()
        {
            try
            {
                // Like GetClosingYear, this returns a single int with no input.
                int month = _appService.GetClosingMonth();
                return GetOk(month);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// All three parameters are nullable, so each may be omitted from the query without a
        /// binding value being required.
        /// </summary>
        [HttpGet]
        [Route("GetEmployeesReplacement")]
        public async Task<IActionResult> GetEmployeesReplacement(int? employeeCode, int? replacementEmployeeCode, byte? locationCode)
        {
            try
            {
                // A missing replacementEmployeeCode is sent as 0. employeeCode stays nullable and
                // is passed exactly as received.
                var employees = _appService.GetEmployeesReplacement(employeeCode, replacementEmployeeCode ?? 0);
                // The location-based overload is used only when the first lookup returns an empty
                // list. Example: employeeCode=5, replacementEmployeeCode omitted, locationCode=2
                // gives a first call of (5, 0). If that returns 0 items, the response is the
                // result of (5, 2). locationCode has no effect whenever the first list has items.
                // A null first result would throw at Count and be answered through GetProblem.
                return employees.Count > 0 ? GetOk(employees) : GetOk(_appService.GetEmployeesReplacement(employeeCode,locationCode));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        


        [HttpGet]
        [Route("GetLoanTypeDetails")]
        public async Task<IActionResult> GetLoanTypeDetails(int loanTypeCode)
        {
            try
            {
                // loanTypeCode is forwarded unchanged, and the service's combined details object
                // is returned as is.
                LoanTypeWithCustomDetialsDto result = _appService.GetLoanTypeDetails(loanTypeCode);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllCommonLoanRequest")]
        public async Task<IActionResult> GetAllCommonLoanRequest()
        {
            try
            {

                // ActionBy is the only argument, the same as the other GetAllCommon bundles.
                LoanRequestAllCommonDto result =  _appService.GetAllCommonLoanRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllCommonSocialCareRequest")]
        public async Task<IActionResult> GetAllCommonSocialCareRequest()
        {
            try
            {

                // ActionBy is the only input; the endpoint has no query parameters.
                SocialCareRequestAllCommonDto result = _appService.GetAllCommonSocialCareRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

      
        [HttpGet]
        [Route("GetAllCommonRenewContractRequest")]
        public async Task<IActionResult> GetAllCommonRenewContractRequest()
        {
            try
            {

                // ActionBy is the only input.
                RenewContractRequestAllCommonDto result =  _appService.GetAllCommonRenewContractRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetEmployeesGuarantor")]
        public async Task<IActionResult> GetEmployeesGuarantor(int employeeCode, byte locationCode)
        {
            try
            {

                // Both codes are forwarded unchanged. locationCode is a byte, so the service
                // receives it in the 0 to 255 range.
                List<EmployeeLookupDto> result = _appService.GetEmployeesGuarantor(employeeCode, locationCode);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }   
        

        [HttpGet]
        [Route("GetBonusTypes")]
        public async Task<IActionResult> GetBonusTypes()
        {
            try
            {

                // Goes through the bonus service rather than the common one, and returns its
                // result without a typed local.
                return GetOk(_bonusAppService.GetBonusTypes());
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetBonusTypeByCode")]
        public async Task<IActionResult> GetBonusTypeByCode(int id)
        {
            try
            {
                // The id query value is passed to the bonus service as the bonus type code.
                return GetOk(_bonusAppService.GetBonusTypeByCode(id));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        

        [HttpGet]
        [Route("GetAllCommonBonusesRequest")]
        public async Task<IActionResult> GetAllCommonBonusesRequest()
        {
            try
            {
                // The bonus request bundle comes from the common service with ActionBy, not from
                // the bonus service.
                return GetOk(_appService.GetAllCommonBonusesRequest(ActionBy));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllCommonChangeEmployeeDataRequest")]
        public async Task<IActionResult> GetAllCommonChangeEmployeeDataRequest()
        {
            try
            {
                // ActionBy is the only argument.
                return GetOk(_appService.GetAllCommonChangeEmployeeDataRequest(ActionBy));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetEmployeeOldData")]
        public async Task<IActionResult> GetEmployeeOldData(int employeecode)
        {
            try
            {
                // The parameter is spelled employeecode. ASP.NET Core model binding matches names
                // case-insensitively, so an employeeCode query key also binds here.
                EmployeeRequestDataDto employeeOldData = _appService.GetEmployeeOldData(employeecode);
                return GetOk(employeeOldData);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetCostCenter")]
        public async Task<IActionResult> GetCostCenter()
        {
            try
            {
                // No arguments are passed; the same cost centre list is returned to every caller.
                return GetOk(_appService.GetCostCenter());
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetOvertimeDependOnType")]
        public async Task<IActionResult> GetOvertimeDependOnType()
        {
            try
            {
                // A static lookup with no caller input.
                return GetOk(_appService.GetOvertimeDependOnType());
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllowanceType")]
        public async Task<IActionResult> GetAllowanceType()
        {
            try
            {
                // A static lookup; the result goes straight to GetOk.
                return GetOk(_appService.GetAllowanceType());
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetAllCommonPenaltyRequest")]
        public async Task<IActionResult> GetAllCommonPenaltyRequest()
        {
            try
            {
                // ActionBy is the only argument.
                return GetOk(_appService.GetAllCommonPenaltyRequest(ActionBy));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetAllCommonOverTimeRequest")]
        public async Task<IActionResult> GetAllCommonOverTimeRequest()
        {
            try
            {
                // ActionBy is the only argument.
                return GetOk(_appService.GetAllCommonOverTimeRequest(ActionBy));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        
        [HttpGet]
        [Route("GetAllCommonProfile")]
        public async Task<IActionResult> GetAllCommonProfile()
        {
            try
            {
                // The profile bundle is built from ActionBy alone.
                return GetOk(_appService.GetAllCommonProfile(ActionBy));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetPromotionResons")]
        public async Task<IActionResult> GetPromotionResons()
        {
            try
            {
                // No arguments are passed, and the method name is used as it stands in the
                // service.
                var promotionReasons = _appService.GetPromotionResons();
                return GetOk(promotionReasons);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetLocations")]
        public async Task<IActionResult> GetLocations()
        {
            try
            {
                // All locations are returned unfiltered. The section lookups below take one of
                // these codes.
                List<LocationDto> locations = _appService.GetLocations();
                return GetOk(locations);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetUserSectionsByLocation")]
        public async Task<IActionResult> GetUserSectionsByLocation(byte locationCode)
        {
            try
            {
                // ActionBy is passed with the location, so the returned sections depend on the
                // caller as well as on locationCode.
                List<SectionDto> sections = _appService.GetUserSectionsByLocation(ActionBy, locationCode);
                return GetOk(sections);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }


        /// <summary>
        /// Clients call the route GetAllCommonPromotionRequest. The C# method name differs and is
        /// not part of the URL.
        /// </summary>
        [HttpGet]
        [Route("GetAllCommonPromotionRequest")]
        public async Task<IActionResult> GetAllPromotionRequestAllCommon()
        {
            try
            {
                PromotionRequestAllCommonDto result = _appService.GetAllPromotionRequestAllCommon(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetPromotionPositionCondition")]
        public async Task<IActionResult> GetPromotionPositionCondition(string positionCode, int? promotionRequestCode)
        {
            try
            {
                // positionCode is forwarded as a string. promotionRequestCode is null when
                // omitted, and the service receives that null unchanged.
                var results = _appService.GetPromotionPositionCondition(positionCode, promotionRequestCode);
                return GetOk(results);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetPromotionPenalty")]
        public async Task<IActionResult> GetPromotionPenalty(int employeeCode)
        {
            try
            {
                // Only employeeCode is forwarded; ActionBy is not passed.
                var results = _appService.GetPromotionPenalty(employeeCode);
                return GetOk(results);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetPromotionEmpSalaryDetails")]
        public async Task<IActionResult> GetPromotionEmpSalaryDetails(int employeeCode, int? promotionRequestCode)
        {
            try
            {
                // promotionRequestCode may be null, just as in GetPromotionPositionCondition.
                var results = _appService.GetPromotionEmpSalaryDetails(employeeCode, promotionRequestCode);
                return GetOk(results);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetSectionsByLocation")]
        public async Task<IActionResult> GetSectionsByLocation(byte locationCode)
        {
            try
            {

                // This calls the same service method with the same arguments as
                // GetUserSectionsByLocation. Both routes therefore return identical results, and a
                // change to one service method affects both.
                List<SectionDto> sections = _appService.GetUserSectionsByLocation(ActionBy, locationCode);
                return GetOk(sections);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }


        [HttpGet]
        [Route("GetPositionsBySection")]
        public async Task<IActionResult> GetPositionsBySection(string sectionCode)
        {
            try
            {

                // sectionCode is a string, typically one taken from a section lookup, and is
                // forwarded unchanged.
                List<PositionDto> positions = _appService.GetPositionsBySection(sectionCode);
                return GetOk(positions);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }

        
        [HttpGet]
        [Route("GetAllCommonCompensationRequestForADayOfRest")]
        public async Task<IActionResult> GetAllCommonCompensationRequestForADayOfRest()
        {
            try
            {
                // ActionBy is the only argument.
                return GetOk(_appService.GetAllCommonCompensationRequestForADayOfRest(ActionBy));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllIntroductionLetterRequestAllCommon")]
        public async Task<IActionResult> GetAllIntroductionLetterRequestAllCommon()
        {
            try
            {
                // ActionBy is the only argument.
                IntroductionLetterRequestAllCommonDto result = _appService.GetAllIntroductionLetterRequestAllCommon(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetMaintenanceType")]
        public async Task<IActionResult> GetMaintenanceType()
        {
            try
            {
                // A static lookup with no caller input.
                List<MaintenanceTypeDto> maintenanceTypes = _appService.GetMaintenanceType();
                return GetOk(maintenanceTypes);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllCardRequestAllCommon")]
        public async Task<IActionResult> GetAllCardRequestAllCommon()
        {
            try
            {
                // ActionBy is the only argument.
                CardRequestAllCommonDto result = _appService.GetAllCardRequestAllCommon(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllCommonGeneralRequest")]
        public async Task<IActionResult> GetAllCommonGeneralRequest()
        {
            try
            {
                // ActionBy is the only argument.
                GeneralRequestAllCommonDto result = _appService.GetAllCommonGeneralRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllVehicleRequestAllCommon")]
        public async Task<IActionResult> GetAllVehicleRequestAllCommon()
        {
            try
            {
                // ActionBy is the only argument.
                VehicleRequestAllCommonDto result = _appService.GetAllVehicleRequestAllCommon(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetAllCommonResignationRequest")]
        public async Task<IActionResult> GetAllCommonResignationRequest()
        {
            try
            {
                // Besides ActionBy, this bundle passes the inherited ActionDate. The air-ticket
                // and by-request-type actions compute a time through GetClientDateTime instead.
                ResignationRequestAllCommonDto result = _appService.GetAllCommonResignationRequest(ActionBy, ActionDate);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllCommonMedicalInsuranceRequest")]
        public async Task<IActionResult> GetAllCommonMedicalInsuranceRequest()
        {
            try
            {
                // ActionBy is the only argument.
                MedicalInsuranceRequestAllCommonDto result = _appService.GetAllCommonMedicalInsuranceRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        /// <summary>
        /// The route is GetAllCommonTransferRequestFromDepartment even though the method is named
        /// differently.
        /// </summary>
        [HttpGet]
        [Route("GetAllCommonTransferRequestFromDepartment")]
        public async Task<IActionResult> GetAllTransferRequestAllCommon(int employeeCode)
        {
            try
            {
                // Unlike the other bundles, this one also takes employeeCode from the query,
                // passed before ActionBy.
                TransferRequestAllCommonDto result = _appService.GetAllTransferRequestAllCommon(employeeCode, ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllCommonResidenceRequest")]
        public async Task<IActionResult> GetAllCommonResidenceRequest()
        {
            try
            {
                // ActionBy is the only argument.
                ResidenceRequestAllCommonDto result = _appService.GetAllCommonResidenceRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetEmailNotificationLog")]
        public async Task<IActionResult> GetEmailNotificationLog()
        {
            try
            {
                // No arguments are passed, so the whole log list the service returns is sent, with
                // no paging here.
                List<EmailNotificationLogDto> mailLog = _appService.GetEmailNotificationLog();
                return GetOk(mailLog);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetAllCommonFinancialPaymentHrRequest")]
        public async Task<IActionResult> GetAllCommonFinancialPaymentHrRequest()
        {
            try
            {
                // ActionBy is the only argument.
                FinancialPaymentHrRequestAllCommonDto result = _appService.GetAllCommonFinancialPaymentHrRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetRequestTypes")]
        public async Task<IActionResult> GetRequestTypes()
        {
            try
            {
                // This list is of a data-layer model type rather than a DTO. A change to that
                // model therefore changes this response's shape directly.
                List<WfRequestTypeModel> requestTypes = _appService.GetRequestTypes();

                return GetOk(requestTypes);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetAllCommonFinancialPaymentRequest")]
        public async Task<IActionResult> GetAllCommonFinancialPaymentRequest()
        {
            try
            {
                // ActionBy is the only argument.
                FinancialPaymentRequestAllCommonDto result = _appService.GetAllCommonFinancialPaymentRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAirline")]
        public async Task<IActionResult> GetAirline()
        {
            try
            {
                // A static lookup with no caller input.
                List<AirlineDto> airlines = _appService.GetAirline();

                return GetOk(airlines);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }


        
        [HttpGet]
        [Route("GetWorkFlowPrivilage")]
        public async Task<IActionResult> GetWorkFlowPrivilage()
        {
            try
            {
                // No ActionBy is passed, so the result is the same for every caller.
                return GetOk(_appService.GetWorkFlowPrivilage());
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllNewEmployeesRequest")]
        public async Task<IActionResult> GetAllNewEmployeesRequest()
        {
            try
            {
                // ActionBy is the only argument.
                NewEmployeesRequestAllCommonDto result = _appService.GetAllNewEmployeesRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllCommonAirTicketRequest")]
        public async Task<IActionResult> GetAllCommonAirTicketRequest()
        {
            try
            {
                // The current UTC instant is converted through the inherited GetClientDateTime
                // before the call. The service therefore works from the client-adjusted time
                // rather than raw server time, and the value is read once per request.
                DateTime currentDateTime = GetClientDateTime(DateTime.UtcNow);

                // ActionBy and the converted time are both forwarded.
                AirTicketRequestAllCommonDto result = _appService.GetAllCommonAirTicketRequest(ActionBy, currentDateTime);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        
        [HttpGet]
        [Route("GetHRStatus")]
        public async Task<IActionResult> GetHRStatus()
        {
            try
            {
                // A static lookup with no caller input.
                List<HRStatusDto> hrStatuses = _appService.GetHRStatus();
                return GetOk(hrStatuses);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
      
        
        [HttpGet]
        [Route("GetAllCommonNewJobRequest")]
        public async Task<IActionResult> GetAllCommonNewJobRequest()
        {
            try
            {
                // ActionBy is the only argument.
                NewJobRequestAllCommonDto result = _appService.GetAllCommonNewJobRequest(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetWorkFlowNotifications")]
        public async Task<IActionResult> GetWorkFlowNotifications()
        {
            try
            {
                // The second argument is fixed at true for this endpoint, so callers cannot change
                // it.
                WorkFlowNotificationDto result = _appService.GetWorkFlowNotifications(ActionBy, true);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetAllCommonByRequestType")]
        public async Task<IActionResult> GetAllCommonByRequestType(int requestType)
        {
            try
            {
                // This uses the same client-time conversion as the air-ticket bundle, computed
                // fresh for each request.
                DateTime currentDateTime = GetClientDateTime(DateTime.UtcNow);

                // requestType selects which request kind the service assembles. It is forwarded
                // together with ActionBy and the converted time.
                RequestsAllCommonDto result = _appService.GetRequestsAllCommon(ActionBy, currentDateTime, requestType);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }


        [HttpGet]
        [Route("GetEmployeesByUserPrivilege")]
        public async Task<IActionResult> GetEmployeesByUserPrivilege()
        {
            try
            {
                // Only ActionBy is passed, so the employee list depends on that value alone.
                List<EmployeeLookupDto> result = _appService.GetEmployeesByUserPrivilegeOrFullOption(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        [HttpGet]
        [Route("GetEmployeesNotActive")]
        public async Task<IActionResult> GetEmployeesNotActive()
        {
            try
            {
                // Only ActionBy is passed; the list element type here is EmployeeDto rather than
                // the lookup DTO.
                List<EmployeeDto> result = _appService.GetEmployeesNotActive(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("CheckPositionIsOverloadBudget")]
        public async Task<IActionResult> CheckPositionIsOverloadBudget(string positionCode, double totalSalary)
        {
            try
            {
                // totalSalary is bound from the query as a double, and both values are forwarded
                // unchanged.
                CheckPosotionOverloadBudgetDto result = _appService.CheckPositionIsOverloadBudget(positionCode, totalSalary);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }


        [HttpGet]
        [Route("GetListCommon")]
        public async Task<IActionResult> ListCommonDto()
        {
            try
            {
                // In a declaration the name ListCommonDto is resolved as a type, so it refers to
                // the DTO class and not to this action method of the same name.
                ListCommonDto result = _appService.ListCommon(ActionBy);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetLabelsName")]
        public async Task<IActionResult> GetLabelsName()
        {
            try
            {
                // A static lookup with no caller input.
                List<LabelsNameDto> result = _appService.GetLabelsName();

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetFactorTypeAndBandSalaryList")]
        public async Task<IActionResult> GetFactorTypeAndBandSalaryList()
        {
            try
            {
                // Both lists come back in one DTO from a single service call.
                FactorTypeAndBandSalaryDto result = _appService.GetFactorTypeAndBandSalaryList();

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route("GetPostionBudgetDetails")]
        public async Task<IActionResult> GetPostionBudgetDetails(string positionCode, string sectionCode)
        {
            try
            {
                // Both codes are strings forwarded unchanged; nothing here checks that they belong
                // together.
                BudgetDto result = _appService.GetPostionBudgetDetails(positionCode, sectionCode);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }


        

        /// <summary>
        /// This action returns ActionResult instead of IActionResult. stepNumber defaults to 0 when
        /// omitted, and requstCode is bound as a double.
        /// </summary>
        [HttpGet]
        [Route("GetRequstFile")]
        public async Task<ActionResult> GetRequstFile(double requstCode, string fileName, int requestTypeCode, int stepNumber = 0)
        {
            try
            {
                // This is the only service call in the class that is awaited. A faulted task
                // therefore throws here and is caught like the synchronous failures.
                var result =await _appService.GetRequstFile(requstCode, fileName, requestTypeCode, stepNumber);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
 
        
        [HttpGet]
        [Route("GetAttachmentFile")]
        public async Task<ActionResult> GetAttachmentFile(int fileCode, string fileName,int systemMenuCode)
        {
            try
            {
                // The service returns a string, which GetOk wraps as is. All three query values
                // are forwarded in order.
                string result =  _appService.GetAttachmentFile(fileCode, fileName,systemMenuCode);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        /// <summary>
        /// This is the only route with a template segment. employeeCode comes from the URL path, so
        /// GetMissionPlaceByLevel/42 calls the service with 42.
        /// </summary>
        [HttpGet]
        [Route("GetMissionPlaceByLevel/{employeeCode}")]
        public async Task<IActionResult> GetMissionPlaceByLevel(int employeeCode)
        {
            try
            {
                var missionPlaces = _appService.GetMissionPlaceByLevel(employeeCode);
                return GetOk(missionPlaces);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
