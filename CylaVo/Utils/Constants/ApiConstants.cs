/*
 * API base URL from CYLAVO_API, else a fixed default, read on each access.
 */
using System;

namespace CylaVo.Utils.Constants
{
    public static class ApiConstants
    {
        public static string ProtocoloApi => Environment.GetEnvironmentVariable("CYLAVO_API") ?? "https://www.service.example/app/";
    }
}
