/*
 * Wraps three WCF service clients (registration, document and password maintenance) behind methods
 * that build a request from this instance's settings and the caller's data, then send it with
 * processRequest. Each method opens a fresh client inside a using block and logs in as ProductId,
 * a slash and the plain-text username, with the password taken out of a SecureString. The call
 * goes to the caller's serviceaddress when it is non-empty, otherwise to the matching default URL
 * set in the constructor. The int-returning methods give 0 on success, an HTTP status code when a
 * refusal carries one, and -1 otherwise; the password change returns a bool. SendAnswerback takes
 * a GPDSDocumentResponse of the kind RetrieveDocument yields and reuses its Task.
 */
using System;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Security;
using Fenvato.PrintManager.HostHandlers;
using Fenvato.PrintManager.Logging;
using GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSDocumentService;
using GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSRegistrationService;
using System.Net;
using System.Collections;
using GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService;
using Fenvato.PrintManager.Common;
using Microsoft.ApplicationInsights.DataContracts;
using Utilities = Fenvato.PrintManager.HostHandlers.Utilities;

namespace Fenvato.Communications.Hosts
{
    internal class GpdsWebServices
    {
        /// <summary>
        /// A single logger, obtained once under the name GPDSHostHandlerLog and shared by all
        /// instances because it is static; every Debug and Error line below goes to it.
        /// </summary>
        private static readonly ILogger _logger = new Log4NetLoggingService().GetLogger("GPDSHostHandlerLog");
        /// <summary>
        /// Sent as version and bdmVersion in every registration and document request; the private
        /// setters leave the constructor's values as the only ones.
        /// </summary>
        public string Version { get; private set; }
        public string BdmVersion { get; private set; }
        /// <summary>
        /// These are held as strings but sent as integers, since RetrieveDocument passes each
        /// through Convert.ToInt32. With the constructor's values, both the minimum and the actual
        /// version become major 1, minor 0.
        /// </summary>
        public string GpmMinVersionMajor { get; private set; }
        public string GpmMinVersionMinor { get; private set; }
        public string GpmActualVersionMajor { get; private set; }
        public string GpmActualVersionMinor { get; private set; }
        // Properties
        public string QueueManagerName { get; set; }
        /// <summary>
        /// Default endpoints, used only when a method's serviceaddress argument is null or empty;
        /// retrieval and answerback share GpdsDocumentServiceUrl.
        /// </summary>
        public string GpdsDocumentServiceUrl { get; set; }
        public string GpdsRegistrationServiceUrl { get; set; }
        public string PasswordMaintenanceServiceUrl { get; set; }

        public string GpdsNotifyProxyGatewayUrl { get; set; }

        public string ProcessId { get; set; }
        public string ClientIpAddress { get; set; }
        public string ClientPortNumber { get; set; }
        /// <summary>
        /// Copied into the registration's lifetime field; the constructor sets 150.
        /// </summary>
        public long Lifetime { get; set; }
        /// <summary>
        /// Sent as lastReferenced on registration; nothing in this class sets it after the
        /// constructor's 0.
        /// </summary>
        public long LastReferenced { get; private set; }
        /// <summary>
        /// Prefixed to every client login name as ProductId + "/" + username, so user1 logs in as
        /// GPM/user1. ChangeWebServicePassword also sends it as productName.
        /// </summary>
        public string ProductId { get; private set; }


        /// <summary>
        /// Gives every setting a default; callers can replace the ones with public setters before
        /// calling the service methods.
        /// </summary>
        public GpdsWebServices()
        {
            GpdsDocumentServiceUrl = "https://gateway.webservices.example/B2BGateway/service/GPDSDocumentService";
            GpdsRegistrationServiceUrl = "https://gateway.webservices.example/B2BGateway/service/GPDSRegistrationService";
            PasswordMaintenanceServiceUrl = "https://gateway.webservices.example/B2BGateway/service/PasswordMaintenanceService";
            GpdsNotifyProxyGatewayUrl = "docnotify.example";
            Version = "1.0";
            BdmVersion = "1.0";
            GpmMinVersionMajor = "1";
            GpmMinVersionMinor = "0";
            GpmActualVersionMajor = "1";
            GpmActualVersionMinor = "0";
            QueueManagerName = "DOCPROD1";
            ProcessId = "GPM.NET";
            ClientIpAddress = "0.0.0.0";
            ClientPortNumber = "9999";
            Lifetime = 150;
            LastReferenced = 0;
            ProductId = "GPM"; // GPM
        }


        //Earlier CredentialInformation was passed for username and password properties, but now its replaced with SecureString.
        public int RegisterService(NotificationData notificationdata,
            GPDSRegistrationOperationAction action,
            out GPDSRegistrationResponse response, SecureString username, SecureString password, string serviceaddress = null)
        {
            // Stays -1 unless the call returns (0) or a refusal exposes an HTTP status, which
            // becomes the result. EndpointNotFoundException leaves -1, and any other exception
            // from processRequest is not caught here and reaches the caller.
            int result = -1;

            _logger.Debug("NotificationData: " + notificationdata + " GPDSRegistrationOperationAction" + action);
            GPDSRegistrationResponse gpdsresponse = null;
            var request = new GPDSRegistrationRequest();

            request.version = Version;
            request.bdmVersion = BdmVersion;

            request.Task = new GPDSRegistrationRequestTask();
            var task = new GPDSRegistrationRequestTask();

            // Every field reads through notificationdata, so a null notificationdata or a null
            // address, id or port throws NullReferenceException. The catch only logs it: fields
            // set before the throw keep their values, the rest stay default, and the partly filled
            // task is still sent.
            try
            {
                /////////////////////////////////Registration Operation Element/////////////////////////////////
                task.Operation = new GPDSRegistrationOperation();
                task.Operation.action = action;

                ////////////////////////////////Client Registration Element/////////////////////////////////////
                task.ClientInformation = new GpdsClientRegistration();
                task.ClientInformation.clientId = notificationdata.clientId;
                task.ClientInformation.queueOrdinal = 0;
                task.ClientInformation.proxyAddress = notificationdata.proxyIpAddress.ToString();
                task.ClientInformation.processId = notificationdata.processId.ToString();
                task.ClientInformation.clientIpAddress = notificationdata.clientIpAddress.ToString();
                task.ClientInformation.clientPortNumber = notificationdata.clientIpPort.ToString();
                task.ClientInformation.lifetime = Lifetime;
                task.ClientInformation.lastReferenced = LastReferenced;

                _logger.Debug("GpdsWebServices/RegisterService -- RegisterService -- clientID:   " + notificationdata.clientId);
                _logger.Debug("GpdsWebServices/RegisterService -- RegisterService -- ProxyIPAddress:   " + notificationdata.proxyIpAddress.ToString());
                _logger.Debug("GpdsWebServices/RegisterService -- RegisterService -- ProcessId:   " + notificationdata.processId.ToString());
                _logger.Debug("GpdsWebServices/RegisterService -- RegisterService -- Client IP Address:   " + notificationdata.clientIpAddress.ToString());
                _logger.Debug("GpdsWebServices/RegisterService -- RegisterService -- Client IP Port:   " + notificationdata.clientIpPort.ToString());
            }
            catch (NullReferenceException)
            {
                _logger.Debug("GpdsWebServices/RegisterService -- RegisterService -- NullReferenceException");

            }

            // Assigned after the try, so the task goes into the request whether or not building it
            // threw.
            request.Task = task;

            using (var client = new GPDSRegistrationServicePortTypeClient())
            {
                // The credentials go onto the client as plain strings taken out of the
                // SecureStrings; only the username gets the ProductId prefix.
                client.ClientCredentials.UserName.UserName = ProductId + "/" + Utilities.ConvertToUnsecureString(username);
                client.ClientCredentials.UserName.Password = Utilities.ConvertToUnsecureString(password);

                // A null or empty serviceaddress falls back to GpdsRegistrationServiceUrl.
                if (serviceaddress != null && serviceaddress.Length > 0)
                {
                    client.Endpoint.Address = new EndpointAddress(serviceaddress);
                    _logger.Debug("GpdsWebServices/RegisterService -- RegisterService -- ServiceAddress:   " + serviceaddress);
                }
                else
                {
                    client.Endpoint.Address = new EndpointAddress(GpdsRegistrationServiceUrl);
                    _logger.Debug("GpdsWebServices/RegisterService -- RegisterService -- GpdsRegistrationService   " + GpdsRegistrationServiceUrl);
                }

                try
                {

                    // gpdsresponse is assigned only when processRequest returns, so after any
                    // caught failure the out parameter response is null.
                    gpdsresponse = client.processRequest(request);

                    if (request != null && request.errorSummary != null)
                    {
                        _logger.Debug("GpdsWebServices/RegisterService -- RegisterService --RegistrationRequest Error:   " + request.errorSummary);
                    }
                    else
                        _logger.Debug("GpdsWebServices/RegisterService -- RegisterService --RegistrationRequest Error:  NO_ERROR");

                    _logger.Debug("GpdsWebServices/RegisterService -- RegisterService --RegistrationRequest:   " + request.ToString());

                    result = 0;
                }
                catch (MessageSecurityException msex)
                {
                    try
                    {
                        // The status code is read from the WebException wrapped inside. If the
                        // inner exception is not a WebException, or its Response is missing or not
                        // an HttpWebResponse, a cast or null dereference throws and the empty
                        // catch keeps -1. A refusal with status 401 returns 401.
                        var status = ((HttpWebResponse)((WebException)msex.InnerException).Response).StatusCode;
                        result = (int)status;
                    }
                    catch (Exception)
                    {
                        /* Shred! */
                    }
                }
                catch (WebException e)
                {
                    // Mono's client reports a refusal such as 401 as a WebException carrying the
                    // HTTP response, as RetrieveDocument and SendAnswerback expect.
                    var response2 = e.Response as HttpWebResponse;
                    // Without an HttpWebResponse on the exception, result stays -1.
                    if (response2 != null)
                        result = (int)response2.StatusCode;
                }
                catch (EndpointNotFoundException)
                {
                    // The missing endpoint is only logged; result stays -1 and response null.
                    _logger.Error("GPDS RegistrationService Endpoint was not found!");
                }

            }

            response = gpdsresponse;

            _logger.Debug("GpdsWebServices RegisterService -- GPDSRegistrationResponse :   " + response);

            return result;
        }

        //Earlier CredentialInformation was passed for username and password properties, but now its replaced with SecureString.
        public int RetrieveDocument(String queuename, out GPDSDocumentResponse response,
            SecureString username, SecureString password, string serviceaddress = null)
        {
            // Uses the same result convention as RegisterService, except that any other exception
            // from the call is also caught: it is sent to Application Insights and the log, and -1
            // is returned.
            int result = -1; // default
            GPDSDocumentResponse gpdsresponse = null;
            var request = new GPDSDocumentRequest();

            request.version = Version;
            request.bdmVersion = BdmVersion;

            GPDSDocumentRequestTask task = new GPDSDocumentRequestTask();
            task.Operation = new GPDSDocumentOperation();

            try
            {
                task.Operation.action = GPDSDocumentOperationAction.RETRIEVE_DOCUMENT;
                task.Document = new GpdsDocument();
                task.Document.gpmMinVersion = new global::GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSDocumentService.Version();
                task.Document.gpmActualVersion = new global::GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSDocumentService.Version();

                // The version numbers come from the string properties through Convert.ToInt32;
                // queueName is the caller's queuename and queueManagerName comes from
                // QueueManagerName.
                task.Document.gpmMinVersion.major = Convert.ToInt32(GpmMinVersionMajor);
                task.Document.gpmMinVersion.minor = Convert.ToInt32(GpmMinVersionMinor);
                task.Document.gpmActualVersion.major = Convert.ToInt32(GpmActualVersionMajor);
                task.Document.gpmActualVersion.minor = Convert.ToInt32(GpmActualVersionMinor);

                task.Document.queueName = queuename;
                task.Document.queueManagerName = QueueManagerName;

            }
            catch (NullReferenceException)
            {
                // Only NullReferenceException is caught; result is already -1 here, and the task
                // is still sent.
                result = -1;
            }

            request.Task = task;

            // A new document client per call; the using block disposes it once the call returns or
            // fails.
            using (var client = new GPDSDocumentServicePortTypeClient())
            {
                client.ClientCredentials.UserName.UserName = ProductId + "/" + Utilities.ConvertToUnsecureString(username);
                client.ClientCredentials.UserName.Password = Utilities.ConvertToUnsecureString(password);


                // A null or empty serviceaddress falls back to GpdsDocumentServiceUrl.
                if (serviceaddress != null && serviceaddress.Length > 0)
                {
                    client.Endpoint.Address = new EndpointAddress(serviceaddress);
                }
                else
                {
                    client.Endpoint.Address = new EndpointAddress(GpdsDocumentServiceUrl);
                }

                try
                {
                    gpdsresponse = client.processRequest(request);

                    result = 0;
                }
                catch (WebException e)
                {
                    // A WebException carrying an HttpWebResponse returns that status, so a 404
                    // returns 404; without one the result is -1.
                    var response2 = e.Response as HttpWebResponse;
                    if (response2 != null)
                        result = (int)response2.StatusCode;
                    else
                        result = -1;
                }
                catch (MessageSecurityException msex)
                {
                    try
                    {
                        // As in RegisterService, any failure while walking the inner exception
                        // chain keeps -1; a code that is found is also logged.
                        var status = ((HttpWebResponse)((WebException)msex.InnerException).Response).StatusCode;
                        result = (int)status;
                        _logger.Debug("MessageSecurityException occured in RetrieveDocument() with ErrorCode is: " + result);
                    }
                    catch (Exception)
                    {
                        /* Shred! */
                    }
                }
                catch (EndpointNotFoundException)
                {
                    // An unreachable endpoint is logged without telemetry and returns -1.
                    _logger.Error("GPDS DocumentRetrievalService Endpoint was not found!");
                }
                catch (Exception ex)
                {
                    // Any other failure is recorded as exception telemetry in Application Insights
                    // as well as in the log.
                    ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                    _logger.Error("GPDS DocumentRetrievalService sent invalid data!", ex);
                }
            }

            response = gpdsresponse;

            return result;
        }

        //Earlier CredentialInformation was passed for username and password properties, but now its replaced with SecureString.
        public int SendAnswerback(GPDSDocumentResponse originalresponse, bool answerBackSuccess, byte[] data, SecureString username, SecureString password, string serviceaddress = null)
        {
            // Everything, including building the request, runs inside one try whose catch-all
            // reports to Application Insights and the log. A null originalresponse, Task or
            // Document, or null data, therefore returns -1 instead of throwing.
            int result = -1; // default
            try
            {
                var request = new GPDSDocumentRequest()
                {
                    version = Version,
                    bdmVersion = BdmVersion,
                };

                // Takes the Document and Operation from the response being answered instead of
                // building new ones, so the fields the service put in that document are sent back.
                // Only the action and payload are replaced below.
                GPDSDocumentRequestTask task = new GPDSDocumentRequestTask()
                {
                    Document = originalresponse.Task.Document,
                    Operation = originalresponse.Task.Operation,
                };

                task.Document.displayInformation = originalresponse.Task.Document.displayInformation;

                if (task != null)
                {
                    // Reads contextInformation.tcn for the log; a null contextInformation throws
                    // here and ends in the outer catch with -1.
                    _logger.Debug("TCN Number from SendAnswerback() method is: " + task.Document.contextInformation.tcn);
                }

                // Switches the reused operation's action to ANSWERBACK, whatever action it carried
                // before.
                task.Operation.action = GPDSDocumentOperationAction.ANSWERBACK;

                // Any payload the document carried is replaced by a single entry holding one
                // Response.
                task.Document.payload = new Payload[1];
                task.Document.payload[0] = new Payload();
                task.Document.payload[0].response = new Response();

                // The raw bytes travel as Base64 text in responseText. The two bytes 0x4F 0x4B
                // become "T0s=", and an empty array becomes an empty string.
                string textdata = Convert.ToBase64String(data);

                // responseCode is "A" when answerBackSuccess is true and "F" when it is false.
                if (answerBackSuccess)
                {
                    task.Document.payload[0].response.responseCode = "A";
                }
                else
                {
                    task.Document.payload[0].response.responseCode = "F";
                }
                _logger.Debug("Checking the Answerback Success / Fail in Boolean: " + answerBackSuccess);

                task.Document.payload[0].response.responseText = textdata;
                request.Task = task;

                using (var client = new GPDSDocumentServicePortTypeClient())
                {
                    client.ClientCredentials.UserName.UserName = ProductId + "/" + Utilities.ConvertToUnsecureString(username);
                    client.ClientCredentials.UserName.Password = Utilities.ConvertToUnsecureString(password);

                    // A null or empty serviceaddress falls back to GpdsDocumentServiceUrl, the
                    // same default RetrieveDocument uses.
                    client.Endpoint.Address = !string.IsNullOrEmpty(serviceaddress) ? new EndpointAddress(serviceaddress) :
                        new EndpointAddress(GpdsDocumentServiceUrl);

                    try
                    {
                        // The service's reply is discarded; only whether the call returned, or how
                        // it failed, sets the result.
                        client.processRequest(request);
                        result = 0;
                    }
                    catch (WebException e)
                    {
                        // A refusal's HTTP status becomes the result; with no HttpWebResponse the
                        // result is -1.
                        var response = e.Response as HttpWebResponse;

                        _logger.Debug("WebException occured in SendAnswerBack(): " + response);
                        if (response != null)
                        {
                            result = (int)response.StatusCode;
                            _logger.Debug("WebException occured in SendAnswerBack() with result code is: " + result);

                        }
                        else
                            result = -1;
                    }
                    catch (MessageSecurityException msex)
                    {
                        try
                        {
                            // Same inner-exception chain as the other methods; a failure along it
                            // keeps -1.
                            var status = ((HttpWebResponse)((WebException)msex.InnerException).Response).StatusCode;
                            _logger.Debug("MessageSecurityException occured in SendAnswerBack() with ErrorCode: " + status);
                            result = (int)status;
                        }
                        catch (Exception)
                        {
                            /* Shred! */
                        }
                    }
                    catch (EndpointNotFoundException)
                    {
                        // An endpoint that cannot be found is logged and leaves -1.
                        _logger.Error("GPDS RegistrationService Endpoint was not found!");
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                _logger.Error("GpdsWebServices.SendAnswerback() threw Exception: ", ex);
            }

            return result;
        }

        /// <summary>
        /// Changes the account holder's web service password using the password maintenance service.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="currentpassword"></param>
        /// <param name="newpassword"></param>
        /// <returns>true or false</returns>
        public bool ChangeWebServicePassword(SecureString username, SecureString currentpassword, SecureString newpassword, string serviceaddress = null)
        {
            // Starts false and turns true only when the service returns a first result whose
            // success flag is set; each caught failure leaves it false.
            bool result = false;
            _logger.Debug("Serviceaddress: " + serviceaddress);
            using (var client = new PasswordMaintenanceServicePortTypeClient())
            {
                //Declare request and response to null
                PasswordMaintenanceServiceRequest request = null;
                PasswordMaintenanceServiceResponse response = null;

                request = new PasswordMaintenanceServiceRequest();
                try
                {
                    // Builds one request item carrying one operation,
                    // UPDATE_REQUESTOR_CREDENTIALS. The ArrayList is converted with ToArray(Type)
                    // into a typed array holding that single value.
                    request.requests = new PasswordMaintenanceRequestItem[1];
                    request.requests[0] = new PasswordMaintenanceRequestItem();

                    ArrayList operations = new ArrayList();
                    operations.Add(PasswordMaintenanceRequestItemPasswordOperations.UPDATE_REQUESTOR_CREDENTIALS);
                    request.requests[0].passwordOperations = (PasswordMaintenanceRequestItemPasswordOperations[])operations.ToArray(typeof(PasswordMaintenanceRequestItemPasswordOperations));

                    var requestor = new global::GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService.Requestor();
                    requestor.productName = ProductId;
                    // The requestor login name is the bare username, without the ProductId prefix
                    // the client credentials get below; the product goes separately in
                    // productName.
                    requestor.rqstrLoginNm = Utilities.ConvertToUnsecureString(username);

                    request.requests[0].requestor = requestor;

                    var requestorCredential = new RequestorCredential();
                    // The new password fills both RequestorCredential1 and
                    // RequestorCredentialDisplay; the hint and hint answer are fixed strings.
                    requestorCredential.RequestorCredential1 = Utilities.ConvertToUnsecureString(newpassword);
                    requestorCredential.RequestorCredentialDisplay = Utilities.ConvertToUnsecureString(newpassword);
                    requestorCredential.RequestorCredentialHint = "AutoGenerated for GPM.NET Web Client";
                    requestorCredential.passwordHintAnswer = "AutoGenerated Password";

                    request.requests[0].requestor.rqstrCredential = requestorCredential;

                }
                catch (NullReferenceException ex)
                {
                    // The error is only logged, and the possibly incomplete request is still sent.
                    _logger.Error("ChangeWebServicePassword() - Error building Password Change request: " + ex.Message);
                }

                try
                {
                    // The call authenticates with the current password, while the new one travels
                    // only inside the request body.
                    client.ClientCredentials.UserName.UserName = ProductId + "/" + Utilities.ConvertToUnsecureString(username);
                    client.ClientCredentials.UserName.Password = Utilities.ConvertToUnsecureString(currentpassword);

                    // A null or empty serviceaddress falls back to PasswordMaintenanceServiceUrl.
                    if (!string.IsNullOrEmpty(serviceaddress))
                    {
                        client.Endpoint.Address = new EndpointAddress(serviceaddress);
                    }
                    else
                    {
                        client.Endpoint.Address = new EndpointAddress(PasswordMaintenanceServiceUrl);
                    }

                    response = client.processRequest(request);
                }
                catch (MessageSecurityException ex)
                {
                    // MessageSecurityException is also a CommunicationException, but it is caught
                    // here first; in either branch response stays null and the method returns
                    // false.
                    _logger.Error("GPDSWebServices.ChangeWebServicePassword() - Error executing Password Change: " + ex.Message);
                    result = false;
                }
                catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException || ex is WebException)
                {
                    // Mono's client reports a refusal such as 401 as a WebException.
                    _logger.Error("GPDSWebServices.ChangeWebServicePassword() - Error executing Password Change: " + ex.Message);
                    // The filter covers communication failures (including
                    // EndpointNotFoundException, which derives from CommunicationException),
                    // timeouts and WebException; any other exception leaves the method uncaught.
                    result = false;
                }

                // Only the first result counts: success sets true, a failed result is logged and
                // keeps false, and a null response or empty results array keeps false without a
                // log line.
                if (response != null && response.results.Length > 0 && response.results[0] != null)
                {
                    if (response.results[0].success)
                    {
                        // OK - Password changed.

                        result = true;
                    }
                    else
                    {
                        _logger.Error("GPDSWebServices.ChangeWebServicePassword() - Error from service while Changing Password.");
                    }
                }
            }
            // The client is disposed by the using block before the result is returned.
            return result;
        }
    }
}
