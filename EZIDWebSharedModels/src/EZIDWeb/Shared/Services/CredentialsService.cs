/*
 * Plain data holders: Credentials carries a preference number, two availability flags and a nested
 * CertAuthParams holding one URL.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Web;

namespace EZIDWeb.Shared.Services
{
    public class CertAuthParams
    {
        public string CertAuthUrl { get; set; }
    }
    public class Credentials
    {
        public int PrefCredential { get; set; }
        public bool HasPassword { get; set; }
        public bool HasCertAuth { get; set; }
        public CertAuthParams CertAuthParams { get; set; }
    }
}
