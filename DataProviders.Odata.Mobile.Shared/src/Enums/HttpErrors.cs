/*
 * Groups HTTP status codes into three enums by category, with each member's value set to its
 * numeric status code.
 */
namespace DataProviders.Odata.Mobile.Shared.Enums
{
    public enum NotFoundHttpErrors : int
    {
        Forbidden = 403,
        NotFound = 404
    }

    public enum UnauthorizedHttpErrors : int
    {
        Unauthorized = 401
    }

    public enum InternalServerErrorHttpErrors : int
    {
        InternalServerError = 500
    }
}
