/*
 * A hand-written SOAP client for the reporting-centre service. Each public method forwards its
 * arguments to SoapHttpClientProtocol.Invoke under its own name and casts element 0 of the
 * returned array, which is the operation's return value. The endpoint is read from appSettings in
 * the constructor. Every operation uses document/literal wrapped messages with Ns as namespace and
 * SOAP-action prefix. The wrapped element names come from the C# parameter names, so renaming a
 * parameter changes the XML the service receives.
 */
using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Enterprise.EpWebReferences
{
	/// <summary>
	/// 上报中心 Web 服务 UserManage.asmx 的代理，地址取 appSettings 的 Enterprise.EpWebReferences.UserManage
	/// </summary>
	[WebServiceBinding(Name = "UserManageSoap", Namespace = Ns)]
	public class UserManage : SoapHttpClientProtocol
	{
		/// <summary>
		/// Serves as the binding namespace and as the prefix of every SOAP action, so changing it
		/// changes all of them at once.
		/// </summary>
		private const string Ns = "http://tempuri.org/";

		public UserManage()
		{
			// Read once per instance, so a changed setting only affects proxies created
			// afterwards.
			this.Url = ConfigurationSettings.AppSettings["Enterprise.EpWebReferences.UserManage"];
		}

		//调用超时（毫秒）
		public int TimeOut()
		{
			// 600000 ms is ten minutes; this method only returns the number and does not assign
			// the proxy's Timeout property.
			return 600000;
		}

		/// <summary>
		/// Invoke looks up the operation by the name string, which must equal the C# method name.
		/// The reply is cast to string[], and a reply of another type throws InvalidCastException
		/// here.
		/// </summary>
		[SoapDocumentMethod(Ns + "CheckExeVersion_New", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string[] CheckExeVersion_New(string[] entpCodes, string exeName, string localVersion)
		{
			return (string[])this.Invoke("CheckExeVersion_New", new object[] { entpCodes, exeName, localVersion })[0];
		}

		/// <summary>
		/// The object array must list values in parameter order, because Invoke pairs them with
		/// parameters by position.
		/// </summary>
		[SoapDocumentMethod(Ns + "CheckRpt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string CheckRpt(string qydm, string entpCode, string qyzdm, string lw, string pwd)
		{
			return (string)this.Invoke("CheckRpt", new object[] { qydm, entpCode, qyzdm, lw, pwd })[0];
		}

		/// <summary>
		/// Differs from CheckRpt only in the operation name and SOAP action.
		/// </summary>
		[SoapDocumentMethod(Ns + "CheckTZ", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string CheckTZ(string qydm, string entpCode, string qyzdm, string lw, string pwd)
		{
			return (string)this.Invoke("CheckTZ", new object[] { qydm, entpCode, qyzdm, lw, pwd })[0];
		}

		/// <summary>
		/// The single rptDm value is sent, and the reply is cast to string[].
		/// </summary>
		[SoapDocumentMethod(Ns + "CheckRptVersion", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string[] CheckRptVersion(string rptDm)
		{
			return (string[])this.Invoke("CheckRptVersion", new object[] { rptDm })[0];
		}

		/// <summary>
		/// The reply is deserialized into a DataSet; sc and cw are sent as XML booleans.
		/// </summary>
		[SoapDocumentMethod(Ns + "ReturnSjjyInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet ReturnSjjyInfo(string lw, bool sc, bool cw, string rptCycle)
		{
			return (DataSet)this.Invoke("ReturnSjjyInfo", new object[] { lw, sc, cw, rptCycle })[0];
		}

		/// <summary>
		/// With no parameters, an empty array is passed. Unboxing the result to bool throws if the
		/// reply carries no value.
		/// </summary>
		[SoapDocumentMethod(Ns + "SjjyIsControlTrans", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool SjjyIsControlTrans()
		{
			return (bool)this.Invoke("SjjyIsControlTrans", new object[0])[0];
		}

		/// <summary>
		/// Sixteen values: eight strings, year and month as ints, sc and cw as bools, then four
		/// strings. UpData sends the same sixteen after data and rptDm.
		/// </summary>
		[SoapDocumentMethod(Ns + "ReturnSelect", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet ReturnSelect(string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, int month, bool sc, bool cw, string version, string transC, string rptCycle, string sfbb)
		{
			return (DataSet)this.Invoke("ReturnSelect", new object[] { qydm, entpCode, qyzdm, lw, pwd, qxdm, dsdm, sjdm, year, month, sc, cw, version, transC, rptCycle, sfbb })[0];
		}

		/// <summary>
		/// The DataSet is serialized into the request body together with the other seventeen
		/// values.
		/// </summary>
		[SoapDocumentMethod(Ns + "UpData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string UpData(DataSet data, string rptDm, string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, int month, bool sc, bool cw, string version, string transC, string rptCycle, string sfbb)
		{
			return (string)this.Invoke("UpData", new object[] { data, rptDm, qydm, entpCode, qyzdm, lw, pwd, qxdm, dsdm, sjdm, year, month, sc, cw, version, transC, rptCycle, sfbb })[0];
		}

		/// <summary>
		/// Sends qydm, entpCode, year, month, sc, cw, rptCycle and sfbb as UpData does, without
		/// qyzdm, lw or pwd.
		/// </summary>
		[SoapDocumentMethod(Ns + "SetTransRecord", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool SetTransRecord(string qydm, string entpCode, int year, int month, bool sc, bool cw, string rptCycle, string sfbb)
		{
			return (bool)this.Invoke("SetTransRecord", new object[] { qydm, entpCode, year, month, sc, cw, rptCycle, sfbb })[0];
		}

		/// <summary>
		/// A parameterless bool query shaped like IsReceiveGCBB.
		/// </summary>
		[SoapDocumentMethod(Ns + "IsReceiveCWBB", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool IsReceiveCWBB()
		{
			return (bool)this.Invoke("IsReceiveCWBB", new object[0])[0];
		}

		/// <summary>
		/// Like IsReceiveCWBB, the unboxed bool needs a value in the reply.
		/// </summary>
		[SoapDocumentMethod(Ns + "IsReceiveGCBB", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool IsReceiveGCBB()
		{
			return (bool)this.Invoke("IsReceiveGCBB", new object[0])[0];
		}

		/// <summary>
		/// content is sent in one request as base64 inside the XML, so the whole byte array is held
		/// in memory and in the message.
		/// </summary>
		[SoapDocumentMethod(Ns + "HttpUploadFile", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool HttpUploadFile(string childDirectory, string fileType, string newFileName, byte[] content, bool isAppend)
		{
			return (bool)this.Invoke("HttpUploadFile", new object[] { childDirectory, fileType, newFileName, content, isAppend })[0];
		}

		/// <summary>
		/// p_qydm, p_nd, p_yf, p_RptCycle and p_gcbh share names with FjData columns that
		/// GckCommon.Attach fills. fjID is a string, while p_nd and p_yf are ints.
		/// </summary>
		[SoapDocumentMethod(Ns + "CreateFjTable", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool CreateFjTable(string fjID, string ssds_com, string p_qydm, int p_nd, int p_yf, string p_RptCycle, string fileType, string p_gcbh, string fileName, string newFileName, string uploadDate)
		{
			return (bool)this.Invoke("CreateFjTable", new object[] { fjID, ssds_com, p_qydm, p_nd, p_yf, p_RptCycle, fileType, p_gcbh, fileName, newFileName, uploadDate })[0];
		}

		/// <summary>
		/// Shares its five arguments, in the same order, with RevertDS and DelString; the int
		/// result is unboxed.
		/// </summary>
		[SoapDocumentMethod(Ns + "DBRevertRowsCount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int DBRevertRowsCount(int nd, int yf, string qydm, string entpCode, string qyzdm)
		{
			return (int)this.Invoke("DBRevertRowsCount", new object[] { nd, yf, qydm, entpCode, qyzdm })[0];
		}

		/// <summary>
		/// Its arguments follow the order of DownData_Gold's first three and last parameters.
		/// </summary>
		[SoapDocumentMethod(Ns + "CheckLoad_Gold", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string CheckLoad_Gold(string entpCode, string qyzdm, string pwd, int flag)
		{
			return (string)this.Invoke("CheckLoad_Gold", new object[] { entpCode, qyzdm, pwd, flag })[0];
		}

		/// <summary>
		/// Same five arguments as DBRevertRowsCount, with a DataSet reply.
		/// </summary>
		[SoapDocumentMethod(Ns + "RevertDS", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet RevertDS(int nd, int yf, string qydm, string entpCode, string qyzdm)
		{
			return (DataSet)this.Invoke("RevertDS", new object[] { nd, yf, qydm, entpCode, qyzdm })[0];
		}

		/// <summary>
		/// Same five arguments as DBRevertRowsCount, with the reply cast to string[].
		/// </summary>
		[SoapDocumentMethod(Ns + "DelString", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string[] DelString(int nd, int yf, string qydm, string entpCode, string qyzdm)
		{
			return (string[])this.Invoke("DelString", new object[] { nd, yf, qydm, entpCode, qyzdm })[0];
		}

		/// <summary>
		/// Only two strings are sent.
		/// </summary>
		[SoapDocumentMethod(Ns + "ReturnFjData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet ReturnFjData(string qydm, string qyzdm)
		{
			return (DataSet)this.Invoke("ReturnFjData", new object[] { qydm, qyzdm })[0];
		}

		/// <summary>
		/// Takes the nine values of AmendDM plus pwdTyped. Here nd and yf are strings, unlike the
		/// int nd and yf of DBRevertRowsCount.
		/// </summary>
		[SoapDocumentMethod(Ns + "AmendCheckLoad", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string AmendCheckLoad(string qydm, string entpCode, string qyzdm, string pwd, string transC, string newEntpCode, string newTransC, string nd, string yf, string pwdTyped)
		{
			return (string)this.Invoke("AmendCheckLoad", new object[] { qydm, entpCode, qyzdm, pwd, transC, newEntpCode, newTransC, nd, yf, pwdTyped })[0];
		}

		/// <summary>
		/// Returns a string; the argument list is AmendCheckLoad's without pwdTyped.
		/// </summary>
		[SoapDocumentMethod(Ns + "AmendDM", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string AmendDM(string qydm, string entpCode, string qyzdm, string pwd, string transC, string newEntpCode, string newTransC, string nd, string yf)
		{
			return (string)this.Invoke("AmendDM", new object[] { qydm, entpCode, qyzdm, pwd, transC, newEntpCode, newTransC, nd, yf })[0];
		}

		/// <summary>
		/// The proxy sends the values unchanged. GlobalDB.DownTable encrypts every string with
		/// LocalFunc.DesEncrypt_JS before calling.
		/// </summary>
		[SoapDocumentMethod(Ns + "DownData_Gold", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet DownData_Gold(string entpCode, string qyzdm, string pwd, string sql, string tableName, int flag)
		{
			return (DataSet)this.Invoke("DownData_Gold", new object[] { entpCode, qyzdm, pwd, sql, tableName, flag })[0];
		}

		/// <summary>
		/// Eleven values: the first eight of ReturnSelect, then year, version and transC, without
		/// month, sc, cw, rptCycle or sfbb.
		/// </summary>
		[SoapDocumentMethod(Ns + "JtbbReturnCheckSelect", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet JtbbReturnCheckSelect(string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			return (DataSet)this.Invoke("JtbbReturnCheckSelect", new object[] { qydm, entpCode, qyzdm, lw, pwd, qxdm, dsdm, sjdm, year, version, transC })[0];
		}

		/// <summary>
		/// Sends data followed by the same eleven values as JtbbReturnCheckSelect.
		/// </summary>
		[SoapDocumentMethod(Ns + "JtbbUpCheckData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string JtbbUpCheckData(DataSet data, string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			return (string)this.Invoke("JtbbUpCheckData", new object[] { data, qydm, entpCode, qyzdm, lw, pwd, qxdm, dsdm, sjdm, year, version, transC })[0];
		}

		/// <summary>
		/// Same eleven values as JtbbReturnCheckSelect, with a string reply.
		/// </summary>
		[SoapDocumentMethod(Ns + "JtbbDataCheck", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string JtbbDataCheck(string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			return (string)this.Invoke("JtbbDataCheck", new object[] { qydm, entpCode, qyzdm, lw, pwd, qxdm, dsdm, sjdm, year, version, transC })[0];
		}

		/// <summary>
		/// Same eleven values, with a DataSet reply.
		/// </summary>
		[SoapDocumentMethod(Ns + "JtbbReturnSelect", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet JtbbReturnSelect(string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			return (DataSet)this.Invoke("JtbbReturnSelect", new object[] { qydm, entpCode, qyzdm, lw, pwd, qxdm, dsdm, sjdm, year, version, transC })[0];
		}

		/// <summary>
		/// data and rptDm come first, then the eleven values, mirroring how UpData is laid out.
		/// </summary>
		[SoapDocumentMethod(Ns + "JtbbUpData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string JtbbUpData(DataSet data, string rptDm, string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			return (string)this.Invoke("JtbbUpData", new object[] { data, rptDm, qydm, entpCode, qyzdm, lw, pwd, qxdm, dsdm, sjdm, year, version, transC })[0];
		}

		/// <summary>
		/// Only qydm, entpCode and year are sent, and the reply is unboxed to bool.
		/// </summary>
		[SoapDocumentMethod(Ns + "JtbbSetTransRecord", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool JtbbSetTransRecord(string qydm, string entpCode, int year)
		{
			return (bool)this.Invoke("JtbbSetTransRecord", new object[] { qydm, entpCode, year })[0];
		}
	}
}
