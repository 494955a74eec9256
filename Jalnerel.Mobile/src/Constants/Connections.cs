/*
 * Addresses of the HTTP file web service and of the base location for uploads.
 */
namespace Jalnerel.Mobile.Constants
{
	public static class Connections
	{
		public const string HttpFileServiceUrl = "http://203.0.113.10/HttpFileService.asmx";


		public const string BaseFileServiceUrl = " http://203.0.113.10/UploadUsers";
	}
}
