/*
 * Submits a support ticket as a multipart/form-data POST with HTTP Basic authentication. Each
 * field and each attachment file becomes one form part, and a closing boundary ends the body. On
 * success it returns a web link to the new ticket, built from the "id" in the JSON response. On a
 * WebException it logs what it can and returns null.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Base
{
	public class FreshDesk
	{
		private const string fdDomain = "supportdesk";
		private static string _Url = "https://" + fdDomain + ".freshdesk.example/api/v2/tickets";
		private const string _APIKey = "YOUR_FRESHDESK_API_KEY"; // api key can be obtained from profile settings page.
		private const string path = "/api/v2/tickets";

		/// <summary>	Submits a ticket to Freshdesk. </summary>
		/// <param name="type"> 	 The type.</param>
		/// <param name="name">  	 The name.</param>
		/// <param name="email"> 	 The email.</param>
		/// <param name="subject">	 The subject.</param>
		/// <param name="description">	  The description.</param>
		/// <returns>	. </returns>
		public static string SubmitTicket(BugOrFeature type, string name, string email, string subject, string description, List<string> attachments = null)
		{
			// Status and priority are sent as fixed strings. A type with value 0 is sent as "Bug
			// Report" and any other value as "Feature Request".
			var data = new Dictionary<string, string>
				{
					{ "name", name },
					{ "email", email },
					{ "subject", subject },
					{ "description", description },
					{ "status", "2" },
					{ "priority", "2" },
					{ "type", (int)type == 0 ? "Bug Report" : "Feature Request" },
				};

			// The boundary is the current tick count in hexadecimal behind a run of dashes. The
			// same timestamp is logged on failure so it can be matched to the request.
			string timestamp = String.Format("{0:x}", DateTime.Now.Ticks);
			string formDataBoundary = $"----------------------------{timestamp}";

			var request = (HttpWebRequest)WebRequest.Create(ServiceAddress.Resolve(_Url));
			request.Headers.Clear();
			request.ContentType = "multipart/form-data; boundary=" + formDataBoundary;
			request.Method = "POST";
			request.KeepAlive = true;

			// The key is joined with ":X" and Base64-encoded, which is the user:password form that
			// Basic authentication expects.
			string authInfo = _APIKey + ":X";
			authInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(authInfo));
			request.Headers[HttpRequestHeader.Authorization] = "Basic " + authInfo;

			// The request and the response are guarded, so a server that cannot be reached gives
			// null; only WebException is caught here.
			try
			{
				using (var requestStream = request.GetRequestStream())
				{
					foreach (string key in data.Keys)
					{
						// Each part is a boundary line, a Content-Disposition header, a blank
						// line, the value, and a CRLF.
						byte[] formItemBytes = Encoding.UTF8.GetBytes("--" + formDataBoundary + "\r\n" + "Content-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + data[key] + "\r\n");
						requestStream.Write(formItemBytes, 0, formItemBytes.Length);
					}

					if (attachments != null)
					{
						foreach (string attachment in attachments)
						{
							var fileInfo = new FileInfo(attachment);
							// The MIME type comes from the file extension, taking the first match.
							string mimeType = MimeTypeMap.List.MimeTypeMap.GetMimeType(fileInfo.Extension).First();

							byte[] formItemBytes = Encoding.UTF8.GetBytes("--" + formDataBoundary + "\r\n" + "Content-Disposition: form-data; name=\"attachments[]\"; filename=\"" + fileInfo.Name + "\"\r\n" + "Content-Type: " + mimeType + "\r\n\r\n");
							// Each attachment is read whole into memory through FileUtils and
							// joined to its part header and trailing CRLF before it is written.
							byte[] attachmentBytes = FileUtils.ReadBytes(attachment);
							formItemBytes = formItemBytes.Concat(attachmentBytes).Concat(Encoding.UTF8.GetBytes("\r\n")).ToArray();

							requestStream.Write(formItemBytes, 0, formItemBytes.Length);
						}
					}

					// The boundary followed by "--" ends the body; the stream is closed before
					// GetResponse is called.
					byte[] closingData = Encoding.UTF8.GetBytes("--" + formDataBoundary + "--");
					requestStream.Write(closingData, 0, closingData.Length);
				}

				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				{
					using (var stream = response.GetResponseStream())
					{
						using (var reader = new StreamReader(stream, Encoding.UTF8))
						{
							string result = reader.ReadToEnd();
							var json = JObject.Parse(result);
							string ticketUrl = ServiceAddress.Resolve(string.Format("https://{0}.freshdesk.example/a/tickets/{1}", fdDomain, json["id"]));
							return ticketUrl;
						}
					}
				}
			}
			catch (WebException ex)
			{
				// No response means the request never got an HTTP reply, so only the message is
				// logged.
				if (ex.Response == null)
				{
					Logger.LogError($"Failed to submit FreshDesk ticket: {ex.Message} {ex.StackTrace}", callerMethodName: nameof(SubmitTicket), formatProvider: true);
					return null;
				}

				// With a response, the status name and number, the X-Request-Id header, the
				// timestamp and the response body are logged.
				Logger.LogError($"Failed to submit FreshDesk ticket ({((HttpWebResponse)ex.Response).StatusCode} {(int)((HttpWebResponse)ex.Response).StatusCode}): {ex.Message} {ex.StackTrace}", callerMethodName: nameof(SubmitTicket), formatProvider: true);
				Logger.LogError("X-Request-Id: " + ex.Response.Headers["X-Request-Id"] + " ; Timestamp: " + timestamp, callerMethodName: nameof(SubmitTicket), formatProvider: true);
				using (var reader = new StreamReader(ex.Response.GetResponseStream()))
				{
					Logger.LogError(reader.ReadToEnd(), callerMethodName: nameof(SubmitTicket), formatProvider: true);
				}
			}
			// Reached only after a WebException has been handled; every other exception propagates
			// to the caller.
			return null;
		}
	}
}
