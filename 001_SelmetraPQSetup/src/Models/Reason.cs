namespace Selmetra.PQSetup.Models
{
    /// <summary>
    /// HTTP status codes that the connection maps to an error_code.
    /// </summary>
    internal static class Reason
    {
        public const int UNAUTHORIZED = 401;
        public const int NOT_FOUND = 404;
        public const int METHOD_NOT_ALLOWED = 405;
        public const int NOT_ACCEPTABLE = 406;
        public const int CONFLICT = 409;
        public const int REQUESTED_RANGE_NOT_SATISFIABLE = 416;
        public const int EXPECTATION_FAILED = 417;
        public const int NOT_IMPLEMENTED = 501;
    }
}
