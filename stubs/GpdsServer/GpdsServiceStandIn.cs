// Stand-in for the GPDS web services (document, registration and password maintenance), on
// 127.0.0.1 over plain HTTP: SOAP 1.1 "processRequest", document/literal bare, read and written
// with XmlSerializer from the handler's own message types. Accounts use HTTP Basic credentials
// "GPM/<ClientID>"; every client ID starts with the temporary password. While an account still has
// it, only the password maintenance service accepts it (the others answer 401), and
// UPDATE_REQUESTOR_CREDENTIALS sets the new password. RETRIEVE_DOCUMENT dequeues the documents
// given to Enqueue (NOT_FOUND when none is left); ANSWERBACK is recorded.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Doc = GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSDocumentService;
using Reg = GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSRegistrationService;
using Pwd = GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService;

namespace GpdsServer
{
    public class Answerback
    {
        public string QueueName;
        public string Tcn;
        public string ResponseCode;
        public string Text;
    }

    public class GpdsServiceStandIn : IDisposable
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string DocNs = "http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService";
        private const string RegNs = "http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService";
        private const string PwdNs = "http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService";

        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, ConcurrentQueue<Doc.GpdsDocument>> _queues = new ConcurrentDictionary<string, ConcurrentQueue<Doc.GpdsDocument>>();
        private readonly ConcurrentDictionary<string, string> _passwords = new ConcurrentDictionary<string, string>();
        private int _tcn;

        public string TemporaryPassword { get; set; } = "<TEMPORARY_PASSWORD>";
        public int Port { get; }
        /// <summary>The "Service Address" setting that points the handler here.</summary>
        public string BaseAddress => "http://127.0.0.1:" + Port;
        public List<Answerback> Answerbacks { get; } = new List<Answerback>();
        public List<string> PasswordChanges { get; } = new List<string>();
        public Action<string> Log { get; set; } = s => { };

        public GpdsServiceStandIn(int port = 0)
        {
            Port = port != 0 ? port : FreePort();
            _listener.Prefixes.Add(BaseAddress + "/B2BGateway/service/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Queues a text document (format TEXT) and returns its TCN.</summary>
        public string Enqueue(string queueName, string text) => Enqueue(queueName, "TEXT", text);

        /// <summary>Queues a document of any bytes (sent Base64) and returns its TCN.</summary>
        public string Enqueue(string queueName, byte[] data) => Enqueue(queueName, "BASE64", Convert.ToBase64String(data));

        private string Enqueue(string queueName, string format, string image)
        {
            string tcn = "T" + Interlocked.Increment(ref _tcn).ToString("D6");
            var document = new Doc.GpdsDocument
            {
                queueName = queueName,
                contextInformation = new Doc.ContextInformation { tcn = tcn, pseudoCity = "PCC1" },
                displayInformation = new Doc.DisplayInformation { ticketNo = "900" + tcn.Substring(1) },
                gpdsContextInfo = new Doc.GpdsContextInfo { docClass = "TKT" },
                payload = new[] { new Doc.Payload { documentImage = new Doc.DocumentImage { format = format, image = image } } },
            };
            _queues.GetOrAdd(queueName, q => new ConcurrentQueue<Doc.GpdsDocument>()).Enqueue(document);
            Log($"queued {tcn} on {queueName}");
            return tcn;
        }

        public int Count(string queueName) => _queues.TryGetValue(queueName, out var queue) ? queue.Count : 0;

        private string PasswordOf(string clientId) => _passwords.GetOrAdd(clientId, c => TemporaryPassword);

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(c => Handle((HttpListenerContext)c), context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                string service = context.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                body.Position = 0;

                // HTTP Basic, user "GPM/<ClientID>".
                string clientId = null, password = null;
                string authorization = context.Request.Headers["Authorization"];
                if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                {
                    string[] user = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2);
                    clientId = user[0].Substring(user[0].IndexOf('/') + 1);
                    password = user.Length > 1 ? user[1] : "";
                }
                bool temporary = clientId != null && PasswordOf(clientId) == TemporaryPassword;
                bool authorized = clientId != null && password == PasswordOf(clientId) && (!temporary || service == "PasswordMaintenanceService");
                if (!authorized)
                {
                    if (clientId != null)
                    {
                        Log($"401 {service} for {clientId}" + (temporary ? " (temporary password)" : ""));
                    }
                    context.Response.StatusCode = 401;
                    context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"GPDS\"");
                    context.Response.Close();
                    return;
                }

                object reply;
                switch (service)
                {
                    case "GPDSDocumentService":
                        reply = Document(Read<Doc.GPDSDocumentRequest>(body, DocNs));
                        Write(context, reply, "GPDSDocumentResponse", DocNs);
                        break;
                    case "GPDSRegistrationService":
                        reply = Register(Read<Reg.GPDSRegistrationRequest>(body, RegNs), clientId);
                        Write(context, reply, "GPDSRegistrationResponse", RegNs);
                        break;
                    case "PasswordMaintenanceService":
                        reply = ChangePassword(Read<Pwd.PasswordMaintenanceServiceRequest>(body, PwdNs), clientId);
                        Write(context, reply, "PasswordMaintenanceServiceResponse", PwdNs);
                        break;
                    default:
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                Log("error: " + ex);
                context.Response.StatusCode = 500;
                context.Response.Close();
            }
        }

        private Doc.GPDSDocumentResponse Document(Doc.GPDSDocumentRequest request)
        {
            var operation = request.Task.Operation;
            var document = request.Task.Document;
            var response = new Doc.GPDSDocumentResponse { Task = new Doc.GPDSDocumentResponseTask { Operation = new Doc.GPDSDocumentOperation { action = operation.action } } };
            switch (operation.action)
            {
                case Doc.GPDSDocumentOperationAction.RETRIEVE_DOCUMENT:
                    if (_queues.TryGetValue(document.queueName, out var queue) && queue.TryDequeue(out var next))
                    {
                        response.Task.Operation.status = Doc.GPDSDocumentOperationStatus.SUCCESS;
                        response.Task.Document = next;
                        Log($"RETRIEVE {document.queueName}: {next.contextInformation.tcn}");
                    }
                    else
                    {
                        response.Task.Operation.status = Doc.GPDSDocumentOperationStatus.NOT_FOUND;
                        Log($"RETRIEVE {document.queueName}: NOT_FOUND");
                    }
                    break;
                case Doc.GPDSDocumentOperationAction.ANSWERBACK:
                    var answer = document.payload[0].response;
                    var answerback = new Answerback
                    {
                        QueueName = document.queueName,
                        Tcn = document.contextInformation?.tcn,
                        ResponseCode = answer.responseCode,
                        Text = Encoding.ASCII.GetString(Convert.FromBase64String(answer.responseText)),
                    };
                    lock (Answerbacks)
                    {
                        Answerbacks.Add(answerback);
                    }
                    response.Task.Operation.status = Doc.GPDSDocumentOperationStatus.SUCCESS;
                    Log($"ANSWERBACK {answerback.QueueName} {answerback.Tcn}: {answerback.ResponseCode} {answerback.Text}");
                    break;
                default:
                    response.Task.Operation.status = Doc.GPDSDocumentOperationStatus.INVALID_ACTION;
                    break;
            }
            return response;
        }

        private Reg.GPDSRegistrationResponse Register(Reg.GPDSRegistrationRequest request, string clientId)
        {
            var client = request.Task.ClientInformation;
            Log($"{request.Task.Operation.action} {clientId} at {client.clientIpAddress}:{client.clientPortNumber} via {client.proxyAddress}");
            return new Reg.GPDSRegistrationResponse
            {
                Task = new Reg.GPDSRegistrationResponseTask { Operation = new Reg.GPDSRegistrationOperation { action = request.Task.Operation.action, status = Reg.GPDSRegistrationOperationStatus.SUCCESS } },
            };
        }

        private Pwd.PasswordMaintenanceServiceResponse ChangePassword(Pwd.PasswordMaintenanceServiceRequest request, string clientId)
        {
            var results = new List<Pwd.PasswordMaintenanceResultItem>();
            foreach (var item in request.requests)
            {
                // A requestor may only change its own credentials.
                bool success = item.passwordOperations.Contains(Pwd.PasswordMaintenanceRequestItemPasswordOperations.UPDATE_REQUESTOR_CREDENTIALS)
                    && item.requestor.rqstrLoginNm == clientId
                    && !string.IsNullOrEmpty(item.requestor.rqstrCredential?.RequestorCredential1);
                if (success)
                {
                    _passwords[clientId] = item.requestor.rqstrCredential.RequestorCredential1;
                    lock (PasswordChanges)
                    {
                        PasswordChanges.Add(clientId);
                    }
                }
                Log($"UPDATE_REQUESTOR_CREDENTIALS {item.requestor.rqstrLoginNm}: {(success ? "changed" : "refused")}");
                results.Add(new Pwd.PasswordMaintenanceResultItem { success = success });
            }
            return new Pwd.PasswordMaintenanceServiceResponse { results = results.ToArray() };
        }

        private static T Read<T>(Stream body, string ns)
        {
            using (var reader = XmlReader.Create(body))
            {
                reader.ReadToFollowing("Body", SoapNs);
                reader.ReadStartElement();
                reader.MoveToContent();
                return (T)Serializer(typeof(T), reader.LocalName, ns).Deserialize(reader);
            }
        }

        private static readonly ConcurrentDictionary<string, XmlSerializer> Serializers = new ConcurrentDictionary<string, XmlSerializer>();

        private static XmlSerializer Serializer(Type type, string element, string ns) =>
            Serializers.GetOrAdd(type.FullName + "|" + element, k => new XmlSerializer(type, new XmlRootAttribute(element) { Namespace = ns }));

        private static void Write(HttpListenerContext context, object reply, string element, string ns)
        {
            var buffer = new MemoryStream();
            using (var writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("s", "Envelope", SoapNs);
                writer.WriteStartElement("s", "Body", SoapNs);
                Serializer(reply.GetType(), element, ns).Serialize(writer, reply);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = buffer.Length;
            context.Response.OutputStream.Write(buffer.GetBuffer(), 0, (int)buffer.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
