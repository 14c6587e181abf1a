/*
 * Tests the follow-request and employee-delegation repositories directly against the database
 * behind the shared WorkflowHost. Each test seeds rows through one WorkflowContext, then builds
 * the repository on a fresh context from Context(), so reads reach the database instead of
 * entities the seeding context still tracks. The follow tests check how GetAll filters by request
 * type, employee code and four boolean arguments, and that Edit and Remove carry through to the
 * vacation and resignation child rows. The delegation test maps a delegation id back to its master
 * request code, with 0 for an unknown id.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Repositories.AdministrativeRequests;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>The follow and delegation request repositories on the test database.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class RepositoryTests
    {
        private readonly WorkflowHost _host;

        public RepositoryTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Each call opens a new DI scope, so every context has its own change tracker and sees
        /// only what has been saved.
        /// </summary>
        private WorkflowContext Context() => _host.Services.CreateScope().ServiceProvider.GetRequiredService<WorkflowContext>();

        [Fact]
        public void FollowRequestFlagsSelectNoneOrAnyFlagged()
        {
            using var context = Context();
            // All three rows share employee 900, which every GetAll call below filters on; only
            // the flags and request type tell them apart.
            var none = new FollowRequest { RequestTypeCode = 11, EmployeeCode = 900 };
            var visa = new FollowRequest { RequestTypeCode = 11, EmployeeCode = 900, VisaRequired = true, SalaryAdvanceRequired = true };
            var ticket = new FollowRequest { RequestTypeCode = 7, EmployeeCode = 900, AirTicketRequired = true };
            context.FollowRequests.AddRange(none, visa, ticket);
            context.SaveChanges();
            using var repo = new FollowRequestRepo(Context());
            // With all four flags false only the row with no flags set comes back, so a false
            // argument means the flag must be unset rather than ignored.
            Assert.Equal(new[] { none.FollowRequestCode }, repo.GetAll(null, 900, false, false, false, false).Select(p => p.FollowRequestCode));
            // The second flag matches the row with VisaRequired and SalaryAdvanceRequired set; the
            // row with only AirTicketRequired does not match it.
            Assert.Equal(new[] { visa.FollowRequestCode }, repo.GetAll(null, 900, false, true, false, false).Select(p => p.FollowRequestCode));
            // Type 7 together with the third flag picks the ticket row alone.
            Assert.Equal(new[] { ticket.FollowRequestCode }, repo.GetAll(7, 900, false, false, true, false).Select(p => p.FollowRequestCode));
            // The fourth flag is set on none of the three rows, so nothing matches.
            Assert.Empty(repo.GetAll(null, 900, false, false, false, true));
        }

        [Fact]
        public void FollowRequestEditAndRemoveReachTheChildRows()
        {
            using var context = Context();
            // Each parent carries one child object, so a single SaveChanges inserts the parent and
            // its child row together.
            var vacation = new FollowRequest { RequestTypeCode = 11, EmployeeCode = 901, FollowVacationRequests = new FollowVacationRequest() };
            var resignation = new FollowRequest { RequestTypeCode = 7, EmployeeCode = 901, FollowResignationRequests = new FollowResignationRequest() };
            context.FollowRequests.AddRange(vacation, resignation);
            context.SaveChanges();

            var returnDate = new DateTime(2027, 1, 10);
            using (var edit = Context())
            {
                var repo = new FollowRequestRepo(edit);
                // Edit receives a new, untracked object that only shares the key, so it has to
                // find the stored rows by FollowRequestCode and copy the values over, including
                // IsClosed and the child's ReturnDate.
                repo.Edit(new FollowRequest { FollowRequestCode = vacation.FollowRequestCode, RequestTypeCode = 11, EmployeeCode = 901, IsClosed = true, FollowVacationRequests = new FollowVacationRequest { ReturnDate = returnDate } });
                repo.Edit(new FollowRequest { FollowRequestCode = resignation.FollowRequestCode, RequestTypeCode = 7, EmployeeCode = 901, FollowResignationRequests = new FollowResignationRequest { LastWorkingDate = returnDate } });
                // Nothing from Edit reaches the database until this SaveChanges on the same
                // context.
                edit.SaveChanges();
            }
            using (var remove = Context())
            {
                var repo = new FollowRequestRepo(remove);
                // The asserts read the child dates through the navigation, so GetById has to load
                // the child along with the parent.
                Assert.True(repo.GetById(vacation.FollowRequestCode).IsClosed);
                Assert.Equal(returnDate, repo.GetById(vacation.FollowRequestCode).FollowVacationRequests.ReturnDate);
                Assert.Equal(returnDate, repo.GetById(resignation.FollowRequestCode).FollowResignationRequests.LastWorkingDate);
                // Remove receives entities this context is tracking; the check below expects their
                // child rows to go as well.
                repo.Remove(repo.GetById(vacation.FollowRequestCode));
                repo.Remove(repo.GetById(resignation.FollowRequestCode));
                remove.SaveChanges();
            }
            using var check = Context();
            // A fresh context confirms the parent rows and both child tables are empty for these
            // keys after the removal.
            Assert.False(check.FollowRequests.Any(p => p.EmployeeCode == 901));
            Assert.False(check.FollowVacationRequest.Any(p => p.FollowRequestCode == vacation.FollowRequestCode));
            Assert.False(check.FollowResignationRequest.Any(p => p.FollowRequestCode == resignation.FollowRequestCode));
        }

        [Fact]
        public void DelegationIdLeadsToItsMasterRequestOrZero()
        {
            using var context = Context();
            // Adding the master with its delegation navigation inserts both rows; SaveChanges then
            // fills MasterRequestCode and DelegationId, which the asserts read back.
            var request = new WfMasterRequest { RequestTypeCode = 39, EmployeeCode = 1, RequestDate = DateTime.Today, RequestStatus = WorkflowStatus.Waiting, EmployeeDelegationRequestNavigations = new EmployeeDelegationRequest { DelegatedEmployeeCode = 2 } };
            context.WfMasterRequests.Add(request);
            context.SaveChanges();
            var repo = new EmployeeDelegationRequestRepo(Context());
            Assert.Equal(request.MasterRequestCode, repo.GetMasterRequestCodeByDelegationId(request.EmployeeDelegationRequestNavigations.DelegationId));
            // An id that matches no delegation gives 0 instead of throwing.
            Assert.Equal(0, repo.GetMasterRequestCodeByDelegationId(-1));
        }
    }
}
