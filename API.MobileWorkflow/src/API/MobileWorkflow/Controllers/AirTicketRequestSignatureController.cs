/*
 * Serves the signing side of air ticket requests and the management of air ticket offers,
 * forwarding each action to one injected IAirTicketRequestSignaturesAppService. Reads pass the
 * service's result to GetOk. Writes first set LogData on the service, and SaveSignature also sets
 * SendMailData, before making the call. Exceptions from the service call are returned through the
 * base GetProblem. Signature writes log with HeaderData.MobileUserName, offer writes use
 * WinUserName, and all of them pass 67 as the third CreateLogData argument.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;

using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DALTATO.Integration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// Carries no ApiController attribute of its own, unlike the other request controllers.
    /// </summary>
    public class AirTicketRequestSignatureController : WorkflowBaseController
    {
        private readonly IAirTicketRequestSignaturesAppService _appServiceSignatures;

        public AirTicketRequestSignatureController(IAirTicketRequestSignaturesAppService appServiceSignatures,
                                           IConfiguration configuration,
                                           IIntegrationManagerForCore integrationManager)
                                       : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        #region Get
        /// <summary>
        /// Route is GetSignatureById/{id}, built with nameof, so renaming the method changes the
        /// URL.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetSignatureById) + "/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                var getDetails = _appServiceSignatures.GetSignatureById(id);

                return GetOk(getDetails);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// Awaits the service result before handing it to GetOk.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetAirTicketRequestsSignatures)+"/{id}")]
        public async Task<IActionResult> GetAirTicketRequestsSignatures(int id)
        {
            try
            {
                var getDetails = await _appServiceSignatures.GetAirTicketRequestsSignatures(id);

                return GetOk(getDetails);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
   
        /// <summary>
        /// The body DTO goes to the service unchanged; the controller adds no user information of
        /// its own, such as ActionBy.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(GetRequestSignaturesByUser))]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                var getAll = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(getAll);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// Same shape as GetRequestSignaturesByUser but calls GetRequestHistory, again passing the
        /// body DTO through unchanged.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(GetRequestHistory))]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                var getAll = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(getAll);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion

        #region Save Signature
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(SaveSignature))]
        public async Task<IActionResult> SaveSignature([FromBody] AirTicketRequestSignatureDto value)
        {

            try
            {
                // Among this controller's writes, only this action sets SendMailData.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 67, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                
                // Signer and signing time are overwritten from ActionBy and ActionDate, so values
                // the client sent in these fields are discarded.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceSignatures.SaveSignature(value);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }
        #endregion


        #region GetAllCommon
        /// <summary>
        /// This action and the three after it carry no DALTATOAuthorizationAction attribute, unlike
        /// the rest of the controller; airTicketRequestCode is not in the route, so on this GET it
        /// comes from the query string.
        /// </summary>
        [HttpGet]
        [Route(nameof(GetAllCommonAirTicketRequestSign))]
        public async Task<IActionResult> GetAllCommonAirTicketRequestSign(int airTicketRequestCode)
        {
            try
            {
                var getDetails = _appServiceSignatures.GetAllCommonAirTicketRequestSign(airTicketRequestCode);

                return GetOk(getDetails);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpGet]
        [Route(nameof(GetAllCommonAirTicketOffer))]
        public async Task<IActionResult> GetAllCommonAirTicketOffer(int airTicketRequestCode)
        {
            try
            {
                var getDetails = _appServiceSignatures.GetAllCommonAirTicketOffer(airTicketRequestCode);

                return GetOk(getDetails);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

       
        /// <summary>
        /// Takes no input and returns the service's full offer list.
        /// </summary>
        [HttpGet]
        [Route(nameof(GetAllAirTicketOffer))]
        public async Task<IActionResult> GetAllAirTicketOffer()
        {
            try
            {
                var result = _appServiceSignatures.AirTicketOfferGetAll();

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

      
        /// <summary>
        /// The id is not part of the route here, unlike AirTicketOfferGetDetails, so it is supplied
        /// as ?id= on the query string.
        /// </summary>
        [HttpGet]
        [Route(nameof(GetAirTicketOffer))]
        public async Task<IActionResult> GetAirTicketOffer(int id)
        {
            try
            {
                var result = await _appServiceSignatures.AirTicketOfferGetById(id);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(AirTicketOfferGetDetails)+"/{id}")]
        public async Task<IActionResult> AirTicketOfferGetDetails(int id)
        {
            try
            {                
                var result = await _appServiceSignatures.AirTicketOfferGetDetails(id);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

      
        /// <summary>
        /// Passes the route id as the save's second argument where SaveAirTicketOffer passes 0; the
        /// DTO itself is not changed to match the id.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPut]
        [Route(nameof(EditAirTicketOffer) + "/{id}")]
        public async Task<IActionResult> EditAirTicketOffer(int id, AirTicketOfferDto value)
        {
            try
            {
                // Offer writes log under WinUserName instead of HeaderData.MobileUserName and set
                // no SendMailData.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 67, WinUserName, IsAuditingDataEnabled);

                await _appServiceSignatures.AirTicketOfferSave(value, id);

                // Responds with the same DTO object that was passed to the save, not a status
                // code.
                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(SaveAirTicketOffer))]
        public async Task<IActionResult> SaveAirTicketOffer([FromBody] AirTicketOfferDto value)
        {
            try
            {
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 67, WinUserName, IsAuditingDataEnabled);

                await _appServiceSignatures.AirTicketOfferSave(value, 0);

                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpDelete]
        [Route(nameof(DeleteAirTicketOffer) + "/{id}")]
        public async Task<IActionResult> DeleteAirTicketOffer(int id)
        {
            try
            {
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 67, WinUserName, IsAuditingDataEnabled);

                // Only the id is passed, while the request controllers' Delete actions also pass
                // ActionBy.
                await _appServiceSignatures.AirTicketOfferRemove(id);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        /// <summary>
        /// Both parameters are simple types outside the route, read from the query, e.g.
        /// ?airTicketOfferCode=4&amp;isRecommended=true; an absent isRecommended binds as false.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(AirTicketOfferRecommend))]
        public async Task<IActionResult> AirTicketOfferRecommend(int airTicketOfferCode,bool isRecommended)
        {            
            try
            {
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 67, WinUserName, IsAuditingDataEnabled);


                _appServiceSignatures.AirTicketOfferRecommend(airTicketOfferCode, isRecommended);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }


        /// <summary>
        /// Passes just the offer code to the service and returns OK once the call returns.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(AirTicketOfferSelect))]
        public async Task<IActionResult> AirTicketOfferSelect(int airTicketOfferCode)
        {                                     
            try
            {
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 67, WinUserName, IsAuditingDataEnabled);

                _appServiceSignatures.AirTicketOfferSelect(airTicketOfferCode);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }
        #endregion
     }
}
