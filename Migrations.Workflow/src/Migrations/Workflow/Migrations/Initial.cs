/*
 * Creates the initial schema from the live model rather than from recorded operations: Up opens a
 * WorkflowContext on the application connection string, takes its design-time model, and adds the
 * operations that lead from no model to that one.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SharedKernel.Global;

namespace Migrations.Workflow.Migrations
{
    /// <summary>Creates every table of the current WorkflowContext model.</summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20260101000000_Initial")]
    public class Initial : Migration
    {
        /// <summary>
        /// Filled in by Up, so TargetModel is null until Up has run.
        /// </summary>
        private IModel _model;

        public override IModel TargetModel => _model;

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            var options = new DbContextOptionsBuilder<WorkflowContext>();
            options.UseSqlServer(ConnectionManager.AppConnectionString);
            using var context = new WorkflowContext(options.Options);
            _model = context.GetService<IDesignTimeModel>().Model;
            migrationBuilder.Operations.AddRange(context.GetService<IMigrationsModelDiffer>().GetDifferences(null, _model.GetRelationalModel()));
        }
    }
}
