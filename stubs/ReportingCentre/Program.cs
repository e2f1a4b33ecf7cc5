// 替身：上报中心的 Web 服务 WebCenter/UserManage.asmx 和附件下载地址 WebCenter/UploadFile/。
// 本机 HttpListener：POST 按 SOAPAction 调用 Centre 的同名方法（document/literal，wrapped），GET 返回存下的附件。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ReportingCentre
{
	class Program
	{
		const string Ns = "http://tempuri.org/", SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		static Dictionary<string, XmlSerializer[]> serializers = new Dictionary<string, XmlSerializer[]>();

		//参数：端口（默认 8731）、数据目录（默认程序旁的 data）
		static void Main(string[] args)
		{
			string port = args.Length > 0 ? args[0] : "8731";
			Centre centre = new Centre(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("上报中心替身：http://127.0.0.1:" + port + "/WebCenter/UserManage.asmx，数据目录 " + centre.Dir);
			while (true)
				Serve(listener.GetContext(), centre);
		}

		//逐个处理请求
		static void Serve(HttpListenerContext context, Centre centre)
		{
			HttpListenerResponse response = context.Response;
			byte[] body;
			try
			{
				// A GET without /UploadFile/ in its path, or for a file that is not stored, gets
				// an empty 404 here, while an ASP.NET .asmx endpoint by default answers a GET with
				// its help page, or with its WSDL for ?WSDL.
				if (context.Request.HttpMethod == "GET")
				{
					string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
					int i = path.IndexOf("/UploadFile/");
					string file = i < 0 ? "" : Path.Combine(centre.Dir, "UploadFile", path.Substring(i + 12));
					body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
					response.StatusCode = File.Exists(file) ? 200 : 404;
				}
				else
				{
					body = Invoke(context.Request.Headers["SOAPAction"], context.Request.InputStream, centre);
					response.ContentType = "text/xml; charset=utf-8";
				}
			}
			catch (Exception e)
			{
				string message = (e.InnerException ?? e).Message;
				Console.WriteLine(message);
				body = Envelope(w =>
				{
					w.WriteStartElement("soap", "Fault", SoapNs);
					w.WriteElementString("faultcode", "soap:Server");
					w.WriteElementString("faultstring", message);
					w.WriteEndElement();
				});
				response.StatusCode = 500;
				response.ContentType = "text/xml; charset=utf-8";
			}
			response.OutputStream.Write(body, 0, body.Length);
			response.Close();
		}

		//soap:Body 的第一个元素是方法的参数，结果写成 <方法名Response><方法名Result>
		static byte[] Invoke(string action, Stream input, Centre centre)
		{
			// A SOAP 1.2 call sends no SOAPAction header, so action is null here, Trim throws and
			// the caller gets a 500 fault, while .asmx accepts SOAP 1.2 by default.
			string name = action.Trim('"');
			name = name.Substring(name.LastIndexOf('/') + 1);
			MethodInfo method = typeof(Centre).GetMethod(name);
			XmlSerializer[] pair;
			if (!serializers.TryGetValue(name, out pair))
			{
				XmlReflectionImporter importer = new XmlReflectionImporter();
				ParameterInfo[] ps = method.GetParameters();
				XmlReflectionMember[] members = new XmlReflectionMember[ps.Length];
				for (int i = 0; i < ps.Length; i++)
					members[i] = new XmlReflectionMember { MemberName = ps[i].Name, MemberType = ps[i].ParameterType };
				XmlReflectionMember result = new XmlReflectionMember { MemberName = name + "Result", MemberType = method.ReturnType };
				pair = XmlSerializer.FromMappings(new XmlMapping[] {
					importer.ImportMembersMapping(name, Ns, members, true),
					importer.ImportMembersMapping(name + "Response", Ns, new XmlReflectionMember[] { result }, true) });
				serializers[name] = pair;
			}
			XmlDocument request = new XmlDocument();
			request.Load(input);
			XmlNode call = request.GetElementsByTagName("Body", SoapNs)[0].SelectSingleNode("*");
			object[] args = (object[])pair[0].Deserialize(new XmlNodeReader(call));
			object value = method.Invoke(centre, args);
			return Envelope(w => pair[1].Serialize(w, new object[] { value }));
		}

		static byte[] Envelope(Action<XmlWriter> write)
		{
			MemoryStream stream = new MemoryStream();
			using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
			{
				w.WriteStartElement("soap", "Envelope", SoapNs);
				w.WriteStartElement("soap", "Body", SoapNs);
				write(w);
				w.WriteEndElement();
				w.WriteEndElement();
			}
			return stream.ToArray();
		}
	}
}
