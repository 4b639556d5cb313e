/*
 * Gathers the shared values the web app works with: subscription and support codes, sign-in and
 * provider labels, a set of certificate strings, allow-lists for smart card, PIN and distribution
 * settings, a country table, and the success, error and metadata text shown to users. Every member
 * is either a compile-time const or a public static field built from consts when the type is first
 * used. The lists act as allow-lists, so a test such as List.Contains compares whole strings
 * exactly, including case, spacing and full sentences. Static fields are set in the order they are
 * written, and LegacySCDefaults is the only one that reads another static field.
 */
using EZIDWeb.Shared.Models;
using System.Collections.Generic;

namespace EZIDWeb.Shared.Models
{
    /// <summary>
    /// The class has no instance members and nothing to construct, so every value is reached
    /// through the type name. Although it is not marked static, creating an instance gives no
    /// access to anything that the type name does not already give.
    /// </summary>
    public class EZIDConstants
    {
        /// <summary>
        /// Basic subscription (valid values for subscription type field in DB/AAD)
        /// </summary>
        public const string BasicSubscription = "0";
        /// <summary>
        /// Premium subscription (valid values for subscription type field in DB/AAD)
        /// </summary>
        public const string PremiumSubscription = "2";
        /// <summary>
        /// Version number
        /// </summary>
        public const string VersionNumber = "5.0.2";
        /// <summary>
        /// AZURE, OKTA and ONPREM hold plain mixed-case labels. Because they are const, a
        /// referencing assembly has each value copied in when it is compiled, so changing the text
        /// here needs those assemblies rebuilt before they see the new value; this holds for every
        /// const in the class.
        /// </summary>
        public const string AZURE = "Azure";
        public const string OKTA = "Okta";
        public const string ONPREM = "OnPrem";
        /// <summary>
        /// SUPPORTTYPE is the only label here that ends in a period. When it is joined to another
        /// value the dot sits between them, so SUPPORTTYPE + "1" gives "supporttype.1", and adding
        /// a separator of your own would produce two dots.
        /// </summary>
        public const string SUPPORTTYPE = "supporttype.";
        /// <summary>
        /// CREATE and UPDATE are single capitalized words, while CreatedDomain and DeletedDomain
        /// are two-word phrases with a space. A case-sensitive comparison against any of them must
        /// match that exact spacing and capitalization, so "create" or "Created domain" would not
        /// be equal.
        /// </summary>
        public const string CREATE = "Create";
        public const string CreatedDomain = "Created Domain";
        public const string DeletedDomain = "Deleted Domain";

        //MS Graph details
        public const string GraphURL = "https://graph.microsoft.com";


        /// <summary>
        /// UPDATE goes with CREATE above. The three SIEM values that follow are full phrases ending
        /// in "SIEM Connection", so text built or compared from them carries those words, and they
        /// are distinct from the plain SAVEDSIEM message further down.
        /// </summary>
        public const string UPDATE = "Update";
        public const string DELETEDSIEM = "Deleted SIEM Connection";
        public const string UPDATEDSIEM = "Updated SIEM Connection";
        public const string CONNECTEDSIEM = "Connected SIEM Connection";
        /// <summary>
        /// MFAAuth, GovIDAuth and AdminBootstrapAuth each hold the same text as their own field
        /// name, so nameof and the value give the same string. Renaming a field without editing its
        /// string keeps the old value, and then the two no longer match.
        /// </summary>
        public const string MFAAuth = "MFAAuth";
        public const string GovIDAuth = "GovIDAuth";
        public const string AdminBootstrapAuth = "AdminBootstrapAuth";
        /// <summary>
        /// Holds nine PEM-style certificate strings. In each entry the BEGIN and END markers share
        /// one line with the base64 body, with no line breaks, so any reader that expects markers
        /// on their own lines, or wants the bare base64, must strip or split them first. Because
        /// this is an ordinary static List, an Add or Remove made at runtime changes what every
        /// later reader of the field sees.
        /// </summary>
        public static List<string> ISSUINGCAS = new List<string> { "-----BEGIN CERTIFICATE-----MIIF1DCCA7ygAwIBAgITAM06dofyxjzQzadC36jH3oy08TANBgkqhkiG9w0BAQsFADBJMQswCQYDVQQGEwJVUzEPMA0GA1UECgwGS2V5dG9zMREwDwYDVQQLDAhTZWN1cml0eTEWMBQGA1UEAwwNS2l0b3NBTUUgUm9vdDAeFw0yNDA0MDMwMDAwMDBaFw0zNDA0MDMwMDAwMDBaMEkxCzAJBgNVBAYTAlVTMQ8wDQYDVQQKDAZLZXl0b3MxETAPBgNVBAsMCFNlY3VyaXR5MRYwFAYDVQQDDA1LaXRvc0FNRSBSb290MIICIjANBgkqhkiG9w0BAQEFAAOCAg8AMIICCgKCAgEAqdzPS/9N5Mza0+gzKWUFdLlcBI4z8RolAcGGhUD1ss/L4XgPgcazN4L6NFY/fA/uL9XgE084LjYVqH7c35o6pD7Uj/nWyPjphBfJJdUh5kzAfKMUvJk0HZDTZtj/FchwTsiea2Ob02QiBvQNV1ugfQIUAWLY9Ezmj6yd8BDIm9oiIh5K+ItANhncNJQSb0MNbvr5gsM82bFETuudiiYScCM80lSGXTpGLYaASd1NCg8ID6/AU3Y2+n6jC4igEXg04iH8YxAIW6aoqVYScGfZlB036cROHu3nN4DlmWEhJYPpnNWTrZieUdh6iO0nzvQpaGt//7UGwd/QuVf7+s+9a6WfQjnKdQkwTBS+N0hlkiwxI+eZKTS8WW56UlGMO+hm3LYtuNiqsz6uT3+1c7sO723llryCQrAOWCEzK60k4ri2OkZIoLg7Z4boM/LS/RO5s6W7kzkKmqqEkJSGNnNyrF+5hN4s6+h6DeS3GunMLM9XFHF2mBkRMPopF+GaGc+y9tvE/KL0t1dKsSvTtN1q6piu5X7Isu2jZvXEHo89BahFgb9Gu8OAms0lAVswd2Ls9/96L7xQTZscy/WBtcYszlGF2PZzn9P+ggmCRJAZyk/i5hgAPwfoYQQ1TqPLH4dnOaj/8xgf1gDfBXKMSp7Wz2XGNzG8+5m+Re5LKeczw1cCAwEAAaOBtDCBsTAdBgNVHQ4EFgQU1Ylwd1OVm5UXkjBtlSKFq1ELMNwwDgYDVR0PAQH/BAQDAgGmMG8GA1UdJQRoMGYGCCsGAQUFBwMBBggrBgEFBQcDAgYIKwYBBQUHAwMGCCsGAQUFBwMEBggrBgEFBQcDBQYIKwYBBQUHAwYGCCsGAQUFBwMJBggrBgEFBQcDAQYKKwYBBAGCNxQCAgYIKwYBBQUHAwgwDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAAOCAgEAE4DGXhhaWOv9I3FoWyjiK02+R0B7Ksa5VgcrUz/gED6QH+4cTKTzpXoa8i/v5b+h1IYz+xCf2b5yMmALWAvSngWVsbleEbqA0SbV6rx0Ek46Ws55YHOW4PQgn1nX9RP5+I1arh1h0p/a1KnpixzfiYscltn7uDZptp6A5/8tKr8so12r+RFzw1LEI6FDZGKRDTFJLDD/+c9culpoDO4lU7k6gd97XWu2g7+x0r60U3hRKjCTrsGB0dQcnZCT9DxsvyXQqNP3lekHI5z2Fv5+Mclxf4IQh4Fao/LtX6qDjdv2afKjlK1UVV6O69/9idkJ18gJ5K3on3lXFy04Af9QOHKt6/Itgvm1+3D8+C4VD7I2O9kyUov342QhyIv/8cfbz16P/5xBLDFTPcSiG+ddlWeA7dXJXTTxQW1s4zGqIn07Nl9ifq/l3eIyG2TpWbaFazhDTlZeOTcFS5+w82Fm82gu2D/6eVERHxo/uEmZJa3OKI6VHDo9cNkWVdJ7QDRD+xW2MoZzV4seNFawsgVPZVoWqX2r2qhD5L95dCXayYJH6CxwED6KzAEsr5kpyxb0lJbzU+AROPwFNP8VFFGbgc4jAEPPDvzlzy1+xnR77yU1gGKFb+F+61KA6qG96Ynq94Jyd0CwDDXpHp3jeFljFNbLUwxfgFMf1dj3OTkkuoY=-----END CERTIFICATE-----" ,
                                                                    "-----BEGIN CERTIFICATE-----MIIFYTCCA0mgAwIBAgITAPqCsZ6+jGIbku/W7gi7YVuffzANBgkqhkiG9w0BAQsFADAVMRMwEQYDVQQDDApsaW51eHJvb3QyMB4XDTI0MDExNjAwMDAwMFoXDTM0MDExNjAwMDAwMFowFTETMBEGA1UEAwwKbGludXhyb290MjCCAiIwDQYJKoZIhvcNAQEBBQADggIPADCCAgoCggIBAKdht2Ub4lvwo792GOLFbEgPIET0gV8nq6/hPh3NWGjYidiw2z52Gysh0a+tTP3uVXg9sE1FD7AO+cF7xSWJ40yQGUF2t0rXyUAF2I00mhE6FRRosceYcdX5cnPGDJqUSG8bF8FEyN1YFz2+pzfPNHHoY0GRfrKiwl/68mk5si8+ciyxY8gg9FP7it1M0KROcv5Ne2Ajw4bAga7Jj5Ov8I7I1rwP2rBYANwSW7EgKI9cOncJPsuAW+Cz6qOqOfSicHE6Q9PCVBbpLh3VgqF9H/vx4VCp7R1Peu0Lvf8bdkBuQhVRiAigQpdKDuh7iaNfnPFVu/r9MVzMNAc20rHFrBseLBormXyNdtVe1SjCu7K39ZNjURh2KbVXQRi+auhOiooMRkMnIL+zWzUYmorANBOrO/somgrqe177K4980Iu++67eC+UGL8qi99F+/UUF1lSFo6C10UzYyR65og5/N/uc/y2HhW38as14W4xDxHICmqkrj3ZJzRuEZiZpV1K+A5hTxrS72gY3zHhCTYlprt0eiEbAdrdx4U7BDDm0C2ekX1kZVEtpoUValobAC+qcd4uog7ctbCj3FlIXF6Ci0LvQXnfi0HhIpOrOonN1lzm/OCCzBXUqYisZmvsr64j6aAn0zXP/7ITrtMZRDDxqWiqb0wf5vu+A0UrxmPlO2tfXAgMBAAGjgakwgaYwHQYDVR0OBBYEFNI/6xZD7mRGjRRZPUggBO5BiG6VMA4GA1UdDwEB/wQEAwIBpjBkBgNVHSUEXTBbBggrBgEFBQcDAgYIKwYBBQUHAwEGCCsGAQUFBwMDBggrBgEFBQcDBAYIKwYBBQUHAwUGCCsGAQUFBwMGBggrBgEFBQcDBwYKKwYBBAGCNxQCAgYHKwYBBQIDBTAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4ICAQAQEkvbzLB6skbrSKzyLwAI7r2KZQ2z+wONMKqcqSKRXvD51HhrA/agPaylLqCE2VZfx3oC7jpXx4J85r5HT1jqpNRvHX7+W6udhj/xp3hxBa6Oqzx9kBEkik+wWy0KuCgxzGy1F1p29lkFTllOSYRiyGvWVYWPe9eHpmHe68+CVYdMO7bLW0uVuhzN1+4xbNIc9s4JomxFgr2v5DyY3ouwOIjfoi++1xFrKNJ/OlM3gxM86A1gM84wntxpol7dsyV7YUhFDM24qhOCHGTEmAsTS4Uccx8dy1v9dXWlsLHQ+2nSXDdDEpCL9kBqiK+UCiWKG1FPgW27f5cImqBP3/INHYbHHzUsb0JpAnDADUOEkXO815T7kJlKkWdKLm3/2xpKFlGLT5T8SKpp+2rtlDrpouLXc5OjYQxvzSS6Md4iEGkbVmYSFDsrufO6XO478fTTs+QpR6G5vF/by8MGb3SBCg0zlSiG3NeWphhMpxWroRmAXfLS/HUV+py1GHBXpjH+cEo4Zb1A7m5eSEkXM/QgACb/dXFyLRQYM8Cv9RERtZFo2Kk7kPYVwwSlB2QHGYn6khrBQqtz7NscSb3rWFQNh2hnauWkThkLMuNG+M1JI8wMjhIK2BvMiGzTj83u0tbFGXQOoGcJu5UKeJYWb/WFTo1SSoL2mEsSffUCCE+wdQ==-----END CERTIFICATE-----",
                                                                    "-----BEGIN CERTIFICATE-----MIIGzzCCBLegAwIBAgITAIRiJe9ICUe2Np9r2n66B+BXODANBgkqhkiG9w0BAQsFADBJMQswCQYDVQQGEwJVUzEPMA0GA1UECgwGS2V5dG9zMREwDwYDVQQLDAhTZWN1cml0eTEWMBQGA1UEAwwNS2l0b3NBTUUgUm9vdDAeFw0yNDA0MDMyMDM1NDRaFw0yODA0MDMyMDM1NDRaME4xCzAJBgNVBAYTAlVTMQ8wDQYDVQQKDAZLZXl0b3MxETAPBgNVBAsMCFNlY3VyaXR5MRswGQYDVQQDDBJLaXRvc0FNRSBsaWNlbnNpbmcwggIiMA0GCSqGSIb3DQEBAQUAA4ICDwAwggIKAoICAQCE/qZNUeq3v9olTbT7EKmXhwtpRnnYRoVY8Y9w8ex4fRo4wbYAPB8zhNbspd+oVFec32LeC2p7zpHecIyQmwqDtG6/LymehutIjaXUa3wIc9aBaTZPSXFbBTDzoVt7ppSWURuDPghX55KqjViVmlvk2EQb48Z7aTURcfO4msUZ73+UtgJVzdPIj//MIFIniLokAb9AD2QZ7msx4f4KydY6CaYqbx0NEzijPSXBLMMpc6uklZ5lSv4HDIDnBVHm0PqXoTHNe8GgQQOOxy8D1dtv/eis+9VZv6BQCVo6wBXH5G3QYwmqt+Bg5c7aUid9fxHI1sQhambVEFgjtP3mp+b1CtQ4S/0dZbSJ1SdtlSZauXqfaonN7S53ph2lUFL4wCSxZYwWjgYrMczwAv53yJD/IHj2vGlsfiUDi7LuVVPDwd0pGqbJS5Ji6pWYlUcKVEsl/SRg/qhBfP1JjFz4AfcBSNsXX9ibLwW21rataYJ2/nH1IJy0VFR1L7vGNIZBr5MmKb9WaoSTU8JujFRrAbfLw7cjlpT+NJdCY+X3dAJUZtRE13811MIeGzTiF29VHq1az1FVWSli+gD8gG7GJQnhALcULsKZm2CFDyErw4e6W9CyNG68tJXxZYPJ/HVUO/gEsOf8m3EJzG26hD4MToKVSfZt0ZcfjWW4CPO7TdL3WQIDAQABo4IBqTCCAaUwHQYDVR0OBBYEFJpDjVbOrgzoctZFiuvnkxxjtWDtMB8GA1UdIwQYMBaAFNWJcHdTlZuVF5IwbZUihatRCzDcMF4GCCsGAQUFBwEBBFIwUDBOBggrBgEFBQcwAoZCaHR0cDovL2NlcnQuZXpjYS5pby9jZXJ0cy80MWRlMjIyYi02MGEyLTRjZWYtYjkyNi0xMGMwNDc4Y2Q3YmEuY2VyMBEGA1UdIAQKMAgwBgYEVR0gADAOBgNVHQ8BAf8EBAMCAaYwbwYDVR0lBGgwZgYIKwYBBQUHAwEGCCsGAQUFBwMCBggrBgEFBQcDAwYIKwYBBQUHAwQGCCsGAQUFBwMFBggrBgEFBQcDBgYIKwYBBQUHAwkGCCsGAQUFBwMBBgorBgEEAYI3FAICBggrBgEFBQcDCDBeBgNVHR8EVzBVMFOgUaBPhk1odHRwOi8vY3JsLmV6Y2EuaW8vY3Jscy8wZGNlZDg0Ni1iZTNjLTRmMTUtYTExMi1hNmU4MmUxOTUzYTkvS2l0b3NBTUVSb290LmNybDAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4ICAQA70PHOXD7mhPjaVEB67MZGl4Ro75ogp469k94+LPs4H+Fqx7KHl4zhExmbqSfXd9choNZuG8PyFrXHKalZHb+egdNoCHswucllBrZtlRMa2NZ85CecEWtym/wVEg7MvRYV5xQPTeMaUtJ7rppOuqTxH0SZQdhWSrxSmcznm7Ftqts2xsMYnCD+isMAqlUPvDrzbcEkFRW13KizQDyiSenmorwLTuyjH+2oZyarYMA+rGnEUeQu+mIyxlOU11XlNuYKgWqE3Jp6JKvKqFclhCA+aZlcj+YrNmRkf+WmkwYu6hEhEt9AFh7a2uu2PW6SMbpa3d5np1uWMy2KbT/gtDqgG0lIV0OYUoEG5E8IDS+58M3FQAP/3xogSU4Uw+kr0k3eQNlvs2bZnVZfGrgNBJ1Ay0ovbvYY6nSj2PXtKt0yg7qucXyNHQvRyWzXp8rLYcRurpO98b1dffz7kPL+WOzd2uE7NteiN2nJ7fHvkQVpfU5L36ZJVrrVyKkaywtsLi3lwUTiyaGD6A6UuYhKkyEzvz1XOg6Zz5QgPEqB1VAdMd/p0NhOh0xi42JqXEJMZfo9m9D/YbExmZsU/EL2kbPw3ySMcKwL06m89KBKp02hfj3nm4M6lX9l/q6nbOMleCHb6ro5I3uV2eLlxHAZBfbT13KzDapFdCCwhEjdqfNUUg==-----END CERTIFICATE-----",
                                                                    "-----BEGIN CERTIFICATE-----MIIGeDCCBGCgAwIBAgIITxnaM2retYswDQYJKoZIhvcNAQELBQAwFDESMBAGA1UEAwwJU0FNRSBSb290MB4XDTIzMDEyMzAwNDA1NVoXDTI1MDEyMzAwNDA0MFowFTETMBEGA1UEAwwKU0FNRSBJbmZyYTCCAiIwDQYJKoZIhvcNAQEBBQADggIPADCCAgoCggIBAMT49HBBn47uTD6RhGMvh2wchDEbB78XQ9FwYNXK4UUnZB3r1Dc5uxzOOxJ0j/7G0OVXGgUT3OhoIVmnxmmXEVKUJAMJzmEGdsc63frf7RRVcMNwCFRJauqEM3RxMpTBO4pSyG2xWEuv78jJSC3wyUf/4RGclDa8rPD7V55l1TDHSQxXh9FfbyEoLCkbbPGpWnhTYjYFcuy1IeSfROoS91N1popQH7sdqfDHl+4FSAr8OkCjIqtFfkwnwo0ymLwtfAIpP8137XZt6vn/F6dgJnF19TmN7CyOQpR5xan2Ih5KnFhgfWDgENAKD9+ScLBIrHXGYgqjVxl+a4oMZiKT6yxVmUIiq1tZhujCaLvLqKKbfXwT1lBYOsMupseXh43vxkH9dkinlDHe3Y33csrmtveLcCLLMOngG3YNJjSlNZJqIKFjaXU67Q6okQ4HKr6ekfgrx3t974XZaV3uAVY4tu/V8sS/AU1SK2Ehz4jhWB7+wvHfe8hbPg+hfuZDyNs7E4dE377d/I4VIM5anYjO2Rn97hB4+oLePKAIJL4LBr7Pa7nKRK0uUIxZh/EgHHdXaEj3UHJHJ7PDlQfKDpGZPGVDUxSPoTOcP6fvuJBsSzPKKhwYxxxu1WMMoudOh2L7Iw8UF3kXZkuAkGzl6ZMOFvW+KF09AQ1bNf87PTEa/kvJAgMBAAGjggHLMIIBxzAdBgNVHQ4EFgQUOw4OL4d8ABfb/21O8tPpct026eIwQwYDVR0jBDwwOoAUgGt45tpC6Hr0374Db0gHvGmegWGhGKQWMBQxEjAQBgNVBAMMCVNBTUUgUm9vdIIIB97Q6eyzGXMwXwYIKwYBBQUHAQEEUzBRME8GCCsGAQUFBzAChkNodHRwczovL2NlcnQuZXpjYS5pby9jZXJ0cy8zMjA1OGM5YS0yMTNlLTQzMTQtYjJmZi1jZTUxOTljYTE5M2EuY2VyMBEGA1UdIAQKMAgwBgYEVR0gADAOBgNVHQ8BAf8EBAMCAaYwbwYDVR0lBGgwZgYIKwYBBQUHAwEGCCsGAQUFBwMCBggrBgEFBQcDAwYIKwYBBQUHAwQGCCsGAQUFBwMFBggrBgEFBQcDBgYIKwYBBQUHAwkGCCsGAQUFBwMBBgorBgEEAYI3FAICBggrBgEFBQcDCDBbBgNVHR8EVDBSMFCgTqBMhkpodHRwOi8vY3JsLmV6Y2EuaW8vY3Jscy8xOTRiNjFmNy00Njg0LTRjYWMtYmVmMi03N2ZmNDgzYjFkODQvU0FNRSBSb290LmNybDAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4ICAQAuA7/CcdFRrOFKzH/c32oIVXzaWlASwW9cR8kyk/TVheq8UTNaJGNu2yfqHecNi3mwOmBx3XuKrQ0gQCqDRAzmzpkZyzoBi/QHVH42a/lBjeVAJD6Y4kjX4oGcIybXHCuPUkUVzC+J7cF/aQEIcaFw8fKpxrYh7uokQ8ZsdDyc12OIAsTKadx9M2rv/WHC0IS/mJnW6YaVFgdRADnePBeq+xKYJyJ9eCp14A9Ja149ldXEWOvHnWPGaiUbgXw6EECfVjrQpM5FndDEt7Owg2nRXXohFmvbWHJKQLDGuTG0TmPi0TqrIcItNV7VeQ/Wi76OBBPgW/IacLioFjAJ70DcvhxK3miSKJhJtx0lFOh7tIJtUDpmm6CEQZ/r2xDq+L16nxsFW2LLg020ocA0qxdT84NOYf7tNYdjAzrgURcaelwhBSxuRx0xRFxZZkCjaShgY5pMnVUDt2upfJsSa5tLWthDnfUGEkE9kmP4VkMh3Usf34Nz8nA7mbWCSXicfvATnnalEalSn9WGiLf+3Z6C+Lms8VRiaS855KalGOGvYOqnhKK/ArpD/FhTx6Yp5bVKZBJT6eM0F3tiLGMpiPZ458pNRkH8vt4uqj4Z3/Lovkq9h2qeW2jJW8Pf6H3trdls4CnSMneSQ1dxfbzN2ELRHd2f/gS0k9tN9odDAVcvmg==-----END CERTIFICATE-----",
                                                                    "-----BEGIN CERTIFICATE-----MIIHFTCCBP2gAwIBAgIIEpQrx1WP6EowDQYJKoZIhvcNAQELBQAwSTELMAkGA1UEBhMCTVgxDzANBgNVBAoMBktleXRvczERMA8GA1UECwwIU2VjdXJpdHkxFjAUBgNVBAMMDXNhbWVyb290IFByb2QwHhcNMjIwODAzMDMxMTA1WhcNMjQwODAzMDMxMTA0WjBBMQswCQYDVQQGEwJVUzEPMA0GA1UECgwGS2V5dG9zMREwDwYDVQQLDAhTZWN1cml0eTEOMAwGA1UEAwwFc3ViIDEwggIiMA0GCSqGSIb3DQEBAQUAA4ICDwAwggIKAoICAQDSuMZ+gJmFRjUYYsE03UtZzvS0yVeoBt4YuQ0vdDhPFJ9s3l6t0pOjjI6eUKqsi/EQK2uUHb4ZT/hGbEcRNTRLrYI1EFSaKguBCWpuB+9FXRmlNeWK8lJVc8y2wMbU6XNrn7tndkXzfSN5yV0INVp4aCnkqFtZm0oudtvjSzdOA9ZrYhZgcWr9fgmobUjn4qZig/ScN6DOFVlqWY0IovcrHcEq2zn9pZWAoAuoVU3liGRxpJ6ERiq1NLqFgnl4iERjgwaCryxb7uosSMXIIBbghqkaqiehTPK37+DoisJE+kDCZ66olDuJS8R7EnvMqQ99Y8+KT1EJsoqM3tftWhSIlZLBJS29TGfKoUh5hEogLxHAvUObNB18AqpNx1ogBk4PLD1eMsbNDG4LS6Qcdsuglfh8qX8OxYyzWGinsqr7Ty/lAbLNrLG3a6bSV3n0B9ZkljqmC4G0z1Grb9/1GLTLLsJVI95xorj//oEfCaiQn7wbfpyZkpmUcB4O1l14ptd8kfmD8ulaQdqzS+fLsygCRsssk+qBN6A1Fa+wji/AVIui1pmicO2eLm/HnRcc7i+vHKlgReqbEKFOg6O25uJ29+C0zf0rLz/d/zzOhGkI4cN6whmgtwdmu9T3TO6zmkNzMYY2Dv3/Q00Z1cfMc5jdGCF5DHfA+1ZXk8L29/KlYwIDAQABo4ICBzCCAgMwHwYDVR0OBBgEFgQUjDU/Tjyks/kMnJjRDm//zPA3Q8AweAYDVR0jBHEwb4AU1euDPjNxlsrqCG367NAt2zDDP2KhTaRLMEkxCzAJBgNVBAYTAk1YMQ8wDQYDVQQKDAZLZXl0b3MxETAPBgNVBAsMCFNlY3VyaXR5MRYwFAYDVQQDDA1zYW1lcm9vdCBQcm9kgghMIvtB8IonUDBfBggrBgEFBQcBAQRTMFEwTwYIKwYBBQUHMAKGQ2h0dHBzOi8vY2VydC5lemNhLmlvL2NlcnRzLzU1YTIxZWNhLTdlMTUtNDg1Zi05NDM5LTMwYjAxNWIxZGNjNS5jZXIwEQYDVR0gBAowCDAGBgRVHSAAMA4GA1UdDwEB/wQEAwIBhjBvBgNVHSUEaDBmBggrBgEFBQcDAQYIKwYBBQUHAwIGCCsGAQUFBwMDBggrBgEFBQcDBAYIKwYBBQUHAwUGCCsGAQUFBwMGBggrBgEFBQcDCQYIKwYBBQUHAwEGCisGAQQBgjcUAgIGCCsGAQUFBwMIMGAGA1UdHwRZMFcwVaBToFGGT2h0dHBzOi8vY3JsLmV6Y2EuaW8vY3Jscy84MDAxYmYxZS00NDE1LTRkZWUtYjQzMC1mMWQ0ZWRlZTY2ZmQvc2FtZXJvb3QgUHJvZC5jcmwwDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAAOCAgEAGgMnk3RhKTFh7RmlcAr7qsbo8QVMzxJk+vxGTGT6cya26xPxxajHWGxW406DCu15/QS7RM5SfFm58bJkG0v8Dy+/Jza3q6jD4OtCBGspQfb/nlxnENgVtXkHLtxkCbi8qCd5Qw9KI4fx6j24MV/stBQztf5tEA0uxCkzgkXrs3uPhmxf5Y/AvEW4zpcx0GSda4w4cEATzCarhDdP8tuTpBLReT2wfI1Gk0ysFrz9KuQii6aCnRSXTqHNo6aqAcGd6EtTfRJn1n08xIvurb1Yz14y89UyC/TUcp9t6knxSI7wpg2tWeo/NP3NsYhm1iOf9IFCXMHeOyKp5PMH4blXThgvi+Q3k2w9ILdvw3YOvw3Fsx9FcBXhZSrvNyXSkxLBACzDg9cIW3uIFDOlhe23Aq3hFQcfTBrzByIfGeoe7y3G+IYNGwben1o43uoHyTYtz4Dd9g8v/ousu8xSr+XRdT9HR1aitRv4OtQb6J0Z/wKOuidksLpnx2L13mAg+ZnDQo1hFdfCRCTl4T7ezbmDG//33e9TkOZpnIFg1o1jdNUyzxMN0IY3UakMm7HnlgEWnfMXq95f13gwH6Pq+fdWr7B3nPv6Xns2r8y7EQRBQuqNLuvRLJHh/2KMD1NgRjh+9a63hWTOPJd27ERQ6rmOxufoCBz+/yOyvRwVdinlLIA=-----END CERTIFICATE-----",
                                                                    "-----BEGIN CERTIFICATE-----MIIGeDCCBGCgAwIBAgIINNGaXLrNq/8wDQYJKoZIhvcNAQELBQAwFDESMBAGA1UEAwwJU0FNRSBSb290MB4XDTIyMDkyMjE5Mjc1MFoXDTI0MDkyMjE5MjczNFowEzERMA8GA1UEAwwIU0FNRSBTdWIwggIiMA0GCSqGSIb3DQEBAQUAA4ICDwAwggIKAoICAQCL7LHWVwSK+8xtD/nwebthcaLdBSdukMwXVipC8kdmqnoIBaPx6UZ8S6TVaW2ou03JXELwLqAL/dDJRDOPEYP924Lzb7Tb48p+U1Owe+q76pmE5FbjhWGv4wHxdFVWFFkX6Q9yH4LC/lcT743zstw4iN9ttMTYmWnIvXHYZQhZ0Wrkjh+h55mqkgWR8X4cYv0s8bwG8lwERcPMaGMQt7gnoG6JUA+BVPdHB2mVU6xLl0BBi5LdcPFv0/6tjy1Q/WMzeaUklEiSf0OTzD8RTiXQOIrfZS3Xx3Cw28E/4uHSLYMyQqsWbNoLoKbGb4ojMFl2W0wCYV5etu2yZ87tkAsDxBBk6QWiSIuAnaYSJ6k0Q4KYSrz5tCFIE9+hvMqHDzJV+AnP4njG9aRvKPQlT2dIPQS3TJ66DY/Jhl1+Z2tSUTCz5XixcuUT5C7twxaAtp+SejbRjN8VYXcA/pqQENOkSye0a3Lq6T8hCb5wtPJhjnaiR4VhRWr6E5tkA0IpQWOHQv8vkWJTuGzedrDUCizw+MWZltnRTFubyhuOOuvQcUqXHMxw3zgvbl4UEk5EJsTf/g82RDLgYUp9N4C+P62HPUhPyJ8wwce1KJGuR3qeTtijKnh/0wMqQ80TV79N4tTuNhoSfjRLjB9DVkd11nGFiu6G22cPZ3ggY45veGb5CwIDAQABo4IBzTCCAckwHwYDVR0OBBgEFgQUgL5OPOO1VDMXRkxMLaOMD63a/2swQwYDVR0jBDwwOoAUgGt45tpC6Hr0374Db0gHvGmegWGhGKQWMBQxEjAQBgNVBAMMCVNBTUUgUm9vdIIIB97Q6eyzGXMwXwYIKwYBBQUHAQEEUzBRME8GCCsGAQUFBzAChkNodHRwczovL2NlcnQuZXpjYS5pby9jZXJ0cy8zMjA1OGM5YS0yMTNlLTQzMTQtYjJmZi1jZTUxOTljYTE5M2EuY2VyMBEGA1UdIAQKMAgwBgYEVR0gADAOBgNVHQ8BAf8EBAMCAYYwbwYDVR0lBGgwZgYIKwYBBQUHAwEGCCsGAQUFBwMCBggrBgEFBQcDAwYIKwYBBQUHAwQGCCsGAQUFBwMFBggrBgEFBQcDBgYIKwYBBQUHAwkGCCsGAQUFBwMBBgorBgEEAYI3FAICBggrBgEFBQcDCDBbBgNVHR8EVDBSMFCgTqBMhkpodHRwOi8vY3JsLmV6Y2EuaW8vY3Jscy8xOTRiNjFmNy00Njg0LTRjYWMtYmVmMi03N2ZmNDgzYjFkODQvU0FNRSBSb290LmNybDAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4ICAQBmQKFnVMM7FbRKAYw1nAmhH9D+yYg0cLlD+uSh7Ej4Ujgz/65Vn0B79eIRN+SLA/OR7Zt7+wt305QHfhL66xgF7TOL1p1I1jMyo6hOZ1Vgn5jeI9+CPFU67vgvLAqdyGSNkWpYwO9N1jdCV3HgXRLTNSK3vZ+5VIH6dPb3nP3US1762Ad4bicpcBGrQqU4PqjxjOaXBKhJN6s06UbkTubeSAWDvzA+BVVo3PfZ/CvBTZf7Wy26jkwQzr5eo2QtcxoUO8idqfNRUGef9FastLnNe3l3BymZGBWGHw77FAOwMnDKAVq/BX/PED+/JQUOw5xI6MNNpfvT0DNHELASWF4Ndr5Nvlr77u5CG1xpdA0YYhQJhnPCR9kTwMoYQUL4d9EW1t7SpkQV2zcLVsZv2a6/5q4yZF3ZZVljCqW6TLGE3OLHvC67PFKhQn7rLR/dbLdFgwBYUri18fh4nKWKvnSPn7He96pR/a22FPz3+or0pK85/wtaDFpDS7goHSvFBSkNg9wX2ZlqePC8WwcH2WJWFwA2sSKauloie5AJArLq+jsTxIwuGq0LcViSvNzENykOLR9o3f3KjG/YIcf+ljL1FeTLsJpdXI+TgWPdSr+szIa6Ht4Si/8S4x5IXz0cZ5rao3+PUrA2p01M16DSnEM/fs3KpN7+lAGPmYgfCnLXAw==-----END CERTIFICATE-----",
                                                                    "-----BEGIN CERTIFICATE-----MIIFyzCCA7OgAwIBAgIIDJhnIM+dAMEwDQYJKoZIhvcNAQELBQAwSTELMAkGA1UEBhMCVVMxDzANBgNVBAoMBktleXRvczERMA8GA1UECwwIU2VjdXJpdHkxFjAUBgNVBAMMDUtpdG9zQU1FIFJvb3QwHhcNMjIxMjA4MDAwMDAwWhcNMzIxMjA4MDAwMDAwWjBJMQswCQYDVQQGEwJVUzEPMA0GA1UECgwGS2V5dG9zMREwDwYDVQQLDAhTZWN1cml0eTEWMBQGA1UEAwwNS2l0b3NBTUUgUm9vdDCCAiIwDQYJKoZIhvcNAQEBBQADggIPADCCAgoCggIBALQA4ZoCii17opaqpqV9IU4dUMAwg3bhJQNzbs32VtE6OaPuBhDIdl1llJ6nqVTvISL/ghyDjITFT9Xus2rbLdKKpY0soQ69rywMuesKC8KnWr/BZETPOHlZ4lVJNJvMamdG1r0gUD2N8C3ShR/5qeTyEphq+UMb1ca7XaiSAQCAFi+yAiyOmYoudOcbWNcUQtq+Oc8cuOeDwyPEqnuqoToZzED9wp5XA7UxnAgeneR/EKZEgMkpzSDek23Wk5sCWcrL84cFcicZyTGwMARzTL7P6TQ8V74+15lq+Afq/ed/Op3csPoEWXFaibQoSw0RMpmDl6FqE9oLzV5b0lBhFCohd4mLlPzabuA+YqWbS+1a0BJp0K05U5sxIlAptLRCLZwwokBWV9tV/04+NDJdW+bgEY1W+zXkW3tFw9L3B+TNrMnz09uKLA3yPzhVPRwYRiSy1zjITercHR+KYkZRBabOmsuPwwesoIMWRar0/PrwlirR3sOsXIZtpWKx7n7g8g9F577Yw8+mVBw+Fx7pMfSUGJuoJO/xB/jBbMy9YmfNBENg8OktMuU7q8nPT9esXFjJ+wsn/IT8NSEHHBRJyAQlYRMvkCIMWwhrbHteiy0bBd98MciHKaVIugdFSXxLEX9JPhupM7jyNTGGL+2g3qtdVoaJoHBMhCP15/IitOv9AgMBAAGjgbYwgbMwHwYDVR0OBBgEFgQUSOC8IwA25xbrqTFo0zeDCVB3RKUwDgYDVR0PAQH/BAQDAgGGMG8GA1UdJQRoMGYGCCsGAQUFBwMBBggrBgEFBQcDAgYIKwYBBQUHAwMGCCsGAQUFBwMEBggrBgEFBQcDBQYIKwYBBQUHAwYGCCsGAQUFBwMJBggrBgEFBQcDAQYKKwYBBAGCNxQCAgYIKwYBBQUHAwgwDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAAOCAgEAh9AZ71QjtkR86TQX5VSB2M+XRoI2Iktrf2wgxFpEvIcah571+abjH1CJBHXFDChzjty7PHqYGjU+dBALdzotiMiUY9/fIfNAkdDjjRln4/BQimfPqfwdY4E6BSlZ6LsGXEyjtFKC7kuhgLQM4Fj/+Iv2NhVvGSP13FxuiDoAvgsP5d4hxPvfJeS4czsF8NpkWQn1uS5XAPA1T84ulaA2JSGq3/gSC5+2r6LCBnnEAk27XB5qyL+VLRt5KX1Bso3YqC9CCi7vSCoWJRhrPGO4m0dGowOPgm3XkB3lSoeOXb5eJoUZMyH/vaoEoK2aHac4nHMJTFr89b8lwoOAq0kFLcJ59uQ4BECe4vyXcHItj9erpYeklVItXaq8AfWz43RS6uzV4TNHZvAgRQqmQe9qGvJWmpAT9DnJ7x46oT6W05f12bb9LdQl5W5U/Xh4qAm2fmW8H0C/qOeGssmjJbdvo6JCsnxP8sBzVK0TPrEwd+Xr6ZC5+7kQMss4H6353nzrJ+2aRgfqh/QQrdfdjRjXPMWNxZzZ9iiqMn8F8wZJRKNAB98MF0NSQEbekPH15AlbeAm6PJR7ALEy8tFxYLoTHGxQ0FSlyROv3C8OEOGmhQ3mgi2pxJrHgHwHV94CO0Xnuu05pd26ulUPQMTKmkiXGfFn8PeigdCNqGNAF/fro6U=-----END CERTIFICATE-----",
                                                                    "-----BEGIN CERTIFICATE-----MIIHIDCCBQigAwIBAgIIFZkJjX5ifs0wDQYJKoZIhvcNAQELBQAwSTELMAkGA1UEBhMCVVMxDzANBgNVBAoMBktleXRvczERMA8GA1UECwwIU2VjdXJpdHkxFjAUBgNVBAMMDUtpdG9zQU1FIFJvb3QwHhcNMjIxMjA4MTcxODI1WhcNMjYxMjA4MTcxODA4WjBOMQswCQYDVQQGEwJVUzEPMA0GA1UECgwGS2V5dG9zMREwDwYDVQQLDAhTZWN1cml0eTEbMBkGA1UEAwwSS2l0b3NBTUUgbGljZW5zaW5nMIICIjANBgkqhkiG9w0BAQEFAAOCAg8AMIICCgKCAgEAzynse7wUdPGKFRqo52Ll3f59QJzrnXMKAXTwCerfZ6o8oPrzMDtuq4Pebp/r4XBHutxT9K9V7I9h+peLWvp04IPyrTMmH8aidKfGtvdqzj1Amey6bq5W9B0yOgf5ZD0bbvnDYNgraQrf+Q54vDTQHmQ7ODt9stO9b8uUXjbG79nSOz05ouHivPKyKpVcYchSXNlxnsSfswKcsynDuaHdnI/LvrHefVF+YT9PQM8VM2U9M0EgK75O08d91i9ivK6imJoYkbuziiOKMjppxzsbZ8EG0Q3+dntoAdQ6Un4nzvQSWe4TT3pPKz3OE4VTCefxzqN7HNf6q53lxnY9V/CavbneI7aNtfxffD/We4mwmiZgNWVIUIe6SfAqhk79UiykKjQRP7fnUv9Yf5Jw0RDxckdh4SGim+kfwRlv6JeIHoO12Tuu1C4CuIxey7S5LQV33PuCzbk14omqMcUrpXZ4DsnLCv9zfYeg8y9Yrp5WR0LUoFMUS8FsP7ITAiE5fFd0y3awCU7SYyCT3lSYl1hG7avnCWtSdpBsmv4ELzeL5oIkR9jg0lTIlpYvnSr/TQyiKZYDuui6UVaNoxmcgNtSpk5aiCHbBUz1IDR2OIF5/UEIcvdiNccodo42pB5qfBR7UE49cz8kzYq2CoGmRjduWGX3LU8cPQyZnWupEwFNeo0CAwEAAaOCAgUwggIBMB8GA1UdDgQYBBYEFA6d8UEDIxaqfBfQ9bfXC9/vWroPMHgGA1UdIwRxMG+AFEjgvCMANucW66kxaNM3gwlQd0SloU2kSzBJMQswCQYDVQQGEwJVUzEPMA0GA1UECgwGS2V5dG9zMREwDwYDVQQLDAhTZWN1cml0eTEWMBQGA1UEAwwNS2l0b3NBTUUgUm9vdIIIDJhnIM+dAMEwXgYIKwYBBQUHAQEEUjBQME4GCCsGAQUFBzAChkJodHRwOi8vY2VydC5lemNhLmlvL2NlcnRzL2E2NDEwMGQ4LWM4YmEtNDM3Yy1iYjVjLTY5NzdiNzJlMTE0NS5jZXIwEQYDVR0gBAowCDAGBgRVHSAAMA4GA1UdDwEB/wQEAwIBhjBvBgNVHSUEaDBmBggrBgEFBQcDAQYIKwYBBQUHAwIGCCsGAQUFBwMDBggrBgEFBQcDBAYIKwYBBQUHAwUGCCsGAQUFBwMGBggrBgEFBQcDCQYIKwYBBQUHAwEGCisGAQQBgjcUAgIGCCsGAQUFBwMIMF8GA1UdHwRYMFYwVKBSoFCGTmh0dHA6Ly9jcmwuZXpjYS5pby9jcmxzLzU3M2NmM2MwLTdmOTktNDc3OS04Mjg2LTQ4N2JjOGM5M2QwYi9LaXRvc0FNRSBSb290LmNybDAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4ICAQAVn9YaVMbL464YalO+80Sq0Z/8YNPmGMy9IeXGIJC8Bnv/xXfbC0XXIUlNyE7K5rmUwEGYDYClq+CZHeyPE1L8R1/SwkCAEnYC/OM15qlD+1zvAe9pvDoFClstUBLHaLBpY7FtPj5L5vGnalXX4uAlFE/qSBkvL23POx6Tycr2G20n9+XaQY/9E0CVQIdpdJOs5J9E/lxYRPWyDc1iQTHOEmTAuZt0KfcsuoVPCLR7lI0ICQFh6fhsm56dQXH2Co3eW/AZJDWZCbPYrcCGRrwZnXxyQuXLzhBgARAGGQuMOvKKURlPG/MAWeqsSjzCpiJBT36+9KMonszKQJZk0AsHVAaZLUTNAwQ8+6yERfgFeRAb5qs6Ssit20d5kHDAo/NCMbDSjTzU2ZMs1/uBBQDWub62xtU66AkJ3xqtuUMnjaLPWltM93psasfRoG6RHtuSOb+kOsJz1krbrRO1K78ZabWggf6Iq7pcCzEsau2HQksdHQOic2NzjHUJwsYQwJ+LUSPJ+PB497RHb9lVzfVWdV5vaukpMk+MDTaS5LWz8pogfppIUiL1x2UjQqrLV1nyMAtspYsopDUPRu7kD3JySv9LARZ3vgI+dH39O9bZVa8rFy6jMjRHALED9C/3KfGYRFbgQETXHddcTQvLMx8G5FyyyLeBJapXSYGXZ2pV9Q==-----END CERTIFICATE-----",
                                                                    "-----BEGIN CERTIFICATE-----MIIFYTCCA0mgAwIBAgIIB97Q6eyzGXMwDQYJKoZIhvcNAQELBQAwFDESMBAGA1UEAwwJU0FNRSBSb290MB4XDTIyMDkyMjAwMDAwMFoXDTI3MDkyMjAwMDAwMFowFDESMBAGA1UEAwwJU0FNRSBSb290MIICIjANBgkqhkiG9w0BAQEFAAOCAg8AMIICCgKCAgEAvA3TC9CblFD8rSwP0xljBeEXd61Rnfi1hdZgidzWgvOe12XLb50XJ2r92MmYq0Tr5Y1hZJ6TjHjHveTgzW7lsDdITUAzB6vyi+Hk0ltmqGhAke9wk/14EDMlGoVJBb0dNrDBrBgKxjWh4FHKaCdFPRwZMcnaRyXAY6Jv/qhLuEoNUYWQiy4KEi9u91NoDAJzggZTm6WQS8rQrqfXpRCTkorwTTV1GXs2IAKT+kRZxHycsWSppFRrVj50ySsfCqETGVllCpN5bDcfhjQLPKIZNZpJsPNZ9qubQoZ4rSD9ztmSYzpCrH+kMInMsj9pn63/bMZx/rOJXAwpnsYfSqw4tJe+iQ7xL1PS0WlHuwlIvm3Y4j+lMMtyvAEPOlqKt44EXwZgKgDL15GLq7y+5oLoNHwcT5saRHBNglf4ETCm0zp8LpTrGIzzWvKY7v/Fy3Kl/BaGbWMWz7E2pwAqABUptjWlF9TFgfqj9Xb/RgR1uoKS8osLRglGjqdTTHfOQ+aVDyKnrYzbUGul+UY9dsZoIWvBhSIti0nTpnXH6uLobTCripIazUYYvOiu/EkOyOSPMvXaavDByPBqIAQHe7lCssRAVWSGG9c9+LbrMDG9CMXQOGZFSHZxvHMyruSU5wdXb4gfCGfCVK/eQt5ZgJcVCjj6aZM4HAQRsXtklZP5/5cCAwEAAaOBtjCBszAfBgNVHQ4EGAQWBBSAa3jm2kLoevTfvgNvSAe8aZ6BYTAOBgNVHQ8BAf8EBAMCAYYwbwYDVR0lBGgwZgYIKwYBBQUHAwEGCCsGAQUFBwMCBggrBgEFBQcDAwYIKwYBBQUHAwQGCCsGAQUFBwMFBggrBgEFBQcDBgYIKwYBBQUHAwkGCCsGAQUFBwMBBgorBgEEAYI3FAICBggrBgEFBQcDCDAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4ICAQA6ZshnZwshfzEOGqfQaREwdrSuplY5WkhKge7OO5Phaxcow2mslj6w2HOAYUBmPWpQXLG/JvfuvGLcpJlf9oUevC5PtdrjxNwf2kclrMMBjtkqT5K92XNLvZe1yf26p9Rt14LjY8Wli4Lq88sFinahMOXSaZXJzV/amIgXxH7HDFFp6BFfLtpMALYw3uXuRnQ7h2vyVL3KUGWPcabco1ZTyhSGviLi0V8MkpY4iw5uPjZRDEBXJ7MwtPKmxNuWIsfYtA+PN0crN3ycLSMyM/lNiVhjA2YAS+q5LLtSwK5v7DGYVl/uwCOl4uLSM0DWzfYyNR5fnaVUfIEwhpCqVm+f+3XYmaMcaVqW4aX7RQT+79YlHUZKq/lfrAVHVHufNEUcyAm/ydtZzZwjUJDTzQz77d9qA/w1dNlvCgGS7ETOTnuqtB1YWBCWTkpdjJlJ1RMo6q83HzpMFSsCpuqHy9aVp4onC4cpBhDCG6arKnxLSo19WFlg6yXcUHxX81EgW0SuZX1bIbk687k/5kdc/7/3t9S1jTzhnW1Mth3h2o9B/a+NWVqWBOiwp/HH+KtwCxsrMjJJECvHWlospQ9GX3pUltawSm+39dHpfHwIuBB3JyKqftfReugQf6YwfSMMKui2mOhtmOY9QXuBWps2Kurqn3n7Y9jZR8jJQzYsBYEIXw==-----END CERTIFICATE-----" };

        /// <summary>
        /// Holds the codes "0", "1" and "2" as strings. BasicSubscription and PremiumSubscription
        /// above hold "0" and "2", and no named constant in this class holds "1". A number must be
        /// turned into text before a membership check, and values such as "02" or " 2" are not
        /// members.
        /// </summary>
        public static List<string> VALIDSUPTYPES = new List<string> { "0", "1", "2" };
        /// <summary>
        /// Built from four const strings that are declared further down. Consts are resolved at
        /// compile time, so their later position does not matter and the list never holds null.
        /// Iterating it yields SmartCard Requests, PUK Retrieval, Certificate Requests and PUK
        /// Changes, in that order.
        /// </summary>
        public static List<string> AuditTypes = new List<string> { SCReqAudit, PUKRetrievalAudit, CertificateCreatedAudit, PUKChangesAudit };

        /// <summary>
        /// Three period labels ordered by span: seven days, thirty days and one year. They are
        /// display text, so an ordinal membership check accepts "Last 7 days" but rejects "last 7
        /// days" or "Last 7 Days", and ErrorTimePeriodNotSupported is the message named for a value
        /// outside the list.
        /// </summary>
        public static List<string> DashboardDates = new List<string> { Last7Days, Last30Days, LastYear };

        /// <summary>
        /// Holds NEVER, ALWAYS and CACHED. The value of CACHED is a whole explanatory sentence, so
        /// an accepted touch value must equal that entire sentence, not just the word Cached.
        /// Editing the sentence's wording therefore changes which stored values count as valid.
        /// </summary>
        public static List<string> VALIDTOUCHTYPES = new List<string>
        {
            NEVER, ALWAYS, CACHED
        };

        /// <summary>
        /// Shares NEVER and ALWAYS with the touch list but ends with ONCE in place of CACHED. So
        /// "Never" and "Always" pass both checks, while the CACHED sentence passes only the touch
        /// check and the ONCE sentence only this PIN check.
        /// </summary>
        public static List<string> VALIDPINPOLICYTYPES = new List<string>
        {
            NEVER, ALWAYS, ONCE
        };

        /// <summary>
        /// Only the Self distribution is accepted here. The Cyretro and Yubico distribution strings
        /// are defined below but are not in this list, so they fail any check made against it.
        /// </summary>
        public static List<string> VALIDDISTRIBUTIONTYPES = new List<string>
        {
            KeyDistributionSelf
        };

        /// <summary>
        /// Device model names. The lists below include them by naming these consts, so changing a
        /// model's text here updates every list that uses it. YK5BIOMETRIC is declared but appears
        /// in none of the distribution lists in this class, so a membership test against any of
        /// them rejects it.
        /// </summary>
        public const string YK5NANO = "YubiKey 5 USB A Nano";
        public const string YK5CNANO = "YubiKey 5 USB C Nano";
        public const string YK5 = "YubiKey 5 USB A NFC";
        public const string YK5C = "YubiKey 5 USB C NFC";
        public const string YK5FIPS = "YubiKey 5 USB A FIPS";
        public const string YK5CFIPS = "YubiKey 5 USB C FIPS";
        public const string YK5BIOMETRIC = "YubiKey 5 USB A Biometric";
        /// <summary>
        /// PivKeySmartCard appears in the self and KEYTOS distribution lists, in LegacySmartCards,
        /// and as the name passed into PivKeyDefaults, so one string ties the legacy defaults to
        /// the distribution checks by its text.
        /// </summary>
        public const string PivKeySmartCard = "PIVKey Smart Card";
        public const string PivKeyDefaultPin = "000000";
        public const string PivKeyDefaultAdminKey = "000000000000000000000000000000000000000000000000";
        /// <summary>
        /// Passes the legacy card's name, default PIN and default admin key to a DBLegacySCDefaults
        /// constructor, in that order. It must stay above LegacySCDefaults, because static field
        /// initializers run in the order written; if moved below, that list would read this field
        /// before it was set and keep its default value.
        /// </summary>
        public static DBLegacySCDefaults PivKeyDefaults = new DBLegacySCDefaults(PivKeySmartCard, PivKeyDefaultPin, PivKeyDefaultAdminKey);

        /// <summary>
        /// Holds only legacy card names, while LegacySCDefaults on the next line holds the matching
        /// defaults objects. Each list has one entry, both built from PivKeySmartCard. A name added
        /// to one list has no partner in the other unless both are edited, and
        /// ErrorInvalidDefaultsError is the message named for a legacy card without defaults.
        /// </summary>
        public static List<string> LegacySmartCards = new List<string> { PivKeySmartCard };
        public static List<DBLegacySCDefaults> LegacySCDefaults = new List<DBLegacySCDefaults> { PivKeyDefaults };

        /// <summary>
        /// Seven entries: the four non-FIPS models, the two FIPS models and the PIVKey card.
        /// VALIDSELFDISTRIBUTIONKEYS holds the same seven in the same order, but the two are
        /// separate List objects, so changing one at runtime does not reach the other.
        /// </summary>
        public static List<string> VALIDKEYTOSDISTRIBUTIONKEYS = new List<string>
        {
            YK5NANO, YK5CNANO, YK5, YK5C, YK5FIPS, YK5CFIPS, PivKeySmartCard
        };
        /// <summary>
        /// Holds only the four non-FIPS models and leaves out both FIPS models and the PIVKey card.
        /// So YK5FIPS passes VALIDSELFDISTRIBUTIONKEYS but fails this list, and InvalidYubiType is
        /// the message whose tokens can name such a model and distributor.
        /// </summary>
        public static List<string> VALIDYUBICODISTRIBUTIONKEYS = new List<string>
        {
            YK5NANO, YK5CNANO, YK5, YK5C
        };
        /// <summary>
        /// Same seven entries as VALIDKEYTOSDISTRIBUTIONKEYS, written on one line. Among the model
        /// consts only YK5BIOMETRIC is missing from it.
        /// </summary>
        public static List<string> VALIDSELFDISTRIBUTIONKEYS = new List<string>{ YK5NANO, YK5CNANO, YK5, YK5C, YK5FIPS, YK5CFIPS, PivKeySmartCard };

        /// <summary>
        /// Retry counts "1" through "8" as strings in ascending order. A count held as an int must
        /// be turned into text before a membership check, and 0, 9 or 10 is not a member.
        /// MINPINRETRIES names 1 as the lowest allowed count, which is the first entry here.
        /// </summary>
        public static List<string> AvailablePinRetries = new List<string>
        {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"
        };

        /// <summary>
        /// Only "6", "7" and "8" are present, so a length of 4 or 5 fails a membership test against
        /// this list. Like the retry list, these are strings, so an int length needs converting
        /// before the check.
        /// </summary>
        public static List<string> AvailablePinLength = new List<string>
        {
            "6",
            "7",
            "8"
        };

        /// <summary>
        /// Holds the capitalized words "User" and "Group". An ordinal check rejects "user", which
        /// is also the value of UserUsage further down, so those two constants cannot stand in for
        /// each other.
        /// </summary>
        public static List<string> ValidAdminTypes = new List<string>
        {
            "User",
            "Group"
        };

        //(Valid values for Cryptographic key type)
        public const string RSA2K = "RSA 2048";
        /// <summary>
        /// RSA4K is defined but not placed in AvailableCryptoKeys below, so a check against that
        /// list rejects "RSA 4096" while RSA2K, ECCP256 and ECCP384 pass. KeyTypeNotSupported is
        /// the message named for a key type outside the list.
        /// </summary>
        public const string RSA4K = "RSA 4096";
        public const string ECCP256 = "ECC P256";
        public const string ECCP384 = "ECC P384";

        /// <summary>
        /// The entries are spaced display strings such as "ECC P256", so a bare "P256" or "ECCP256"
        /// does not match. The order is RSA 2048, then ECC P256, then ECC P384.
        /// </summary>
        public static List<string> AvailableCryptoKeys = new List<string>()
        {
            RSA2K, ECCP256, ECCP384
        };

        /// <summary>
        /// Pairs each display name with a two-letter code, and codes repeat: seven names map to GB,
        /// six to VG, four each to BQ and MP, three each to IT and VI, and two each to AG, KY, KN
        /// and PF. So a code alone cannot pick one entry, and a first-match search by code returns
        /// the earliest name, such as Antigua for AG. Some names contain commas, such as "Spain,
        /// Canary Islands". The order is not strictly alphabetical: Cayman Islands sits among the G
        /// names.
        /// </summary>
        public static List<DBSupportedCountries> Countries = new List<DBSupportedCountries>
        {
            new DBSupportedCountries("Afghanistan", "AF"),
            new DBSupportedCountries("Albania", "AL"),
            new DBSupportedCountries("Algeria", "DZ"),
            new DBSupportedCountries("American Samoa", "AS"),
            new DBSupportedCountries("Andorra", "AD"),
            new DBSupportedCountries("Angola", "AO"),
            new DBSupportedCountries("Anguilla", "AI"),
            new DBSupportedCountries("Antarctica", "AQ"),
            new DBSupportedCountries("Antigua", "AG"),
            new DBSupportedCountries("Barbuda", "AG"),
            new DBSupportedCountries("Argentina", "AR"),
            new DBSupportedCountries("Armenia", "AM"),
            new DBSupportedCountries("Aruba", "AW"),
            new DBSupportedCountries("Australia", "AU"),
            new DBSupportedCountries("Austria", "AT"),
            new DBSupportedCountries("Azerbaijan", "AZ"),
            new DBSupportedCountries("Bahamas", "BS"),
            new DBSupportedCountries("Bahrain", "BH"),
            new DBSupportedCountries("Bangladesh", "BD"),
            new DBSupportedCountries("Barbados", "BB"),
            new DBSupportedCountries("Belarus", "BY"),
            new DBSupportedCountries("Belgium", "BE"),
            new DBSupportedCountries("Belize", "BZ"),
            new DBSupportedCountries("Benin", "BJ"),
            new DBSupportedCountries("Bermuda", "BM"),
            new DBSupportedCountries("Bhutan", "BT"),
            new DBSupportedCountries("Bolivia", "BO"),
            new DBSupportedCountries("Bonaire", "BQ"),
            new DBSupportedCountries("Caribbean Netherlands", "BQ"),
            new DBSupportedCountries("Saba", "BQ"),
            new DBSupportedCountries("St. Eustatius", "BQ"),
            new DBSupportedCountries("Bosnia-Herzegovina", "BA"),
            new DBSupportedCountries("Botswana", "BW"),
            new DBSupportedCountries("Bouvet Island", "BV"),
            new DBSupportedCountries("Brazil", "BR"),
            new DBSupportedCountries("British Indian Ocean Territory", "IO"),
            new DBSupportedCountries("Brunei", "BN"),
            new DBSupportedCountries("Bulgaria", "BG"),
            new DBSupportedCountries("Burkina Faso", "BF"),
            new DBSupportedCountries("Burundi", "BI"),
            new DBSupportedCountries("Cambodia", "KH"),
            new DBSupportedCountries("Cameroon", "CM"),
            new DBSupportedCountries("Canada", "CA"),
            new DBSupportedCountries("Cape Verde", "CV"),
            new DBSupportedCountries("Central African Republic", "CF"),
            new DBSupportedCountries("Chad", "TD"),
            new DBSupportedCountries("Chile", "CL"),
            new DBSupportedCountries("China", "CN"),
            new DBSupportedCountries("Christmas Island", "CX"),
            new DBSupportedCountries("Cocos (Keeling) Islands", "CC"),
            new DBSupportedCountries("Colombia", "CO"),
            new DBSupportedCountries("Comoros", "KM"),
            new DBSupportedCountries("Congo", "CG"),
            new DBSupportedCountries("Congo, Democratic Republic Of", "CD"),
            new DBSupportedCountries("Cook Islands", "CK"),
            new DBSupportedCountries("Costa Rica", "CR"),
            new DBSupportedCountries("Croatia", "HR"),
            new DBSupportedCountries("Cuba", "CU"),
            new DBSupportedCountries("Curacao", "CW"),
            new DBSupportedCountries("Cyprus", "CY"),
            new DBSupportedCountries("Czech Republic", "CZ"),
            new DBSupportedCountries("Denmark", "DK"),
            new DBSupportedCountries("Djibouti", "DJ"),
            new DBSupportedCountries("Dominica", "DM"),
            new DBSupportedCountries("Dominican Republic", "DO"),
            new DBSupportedCountries("East Timor", "TL"),
            new DBSupportedCountries("Ecuador", "EC"),
            new DBSupportedCountries("Egypt", "EG"),
            new DBSupportedCountries("El Salvador", "SV"),
            new DBSupportedCountries("Channel Islands", "GB"),
            new DBSupportedCountries("England", "GB"),
            new DBSupportedCountries("Great Britain", "GB"),
            new DBSupportedCountries("Northern Ireland", "GB"),
            new DBSupportedCountries("Scotland", "GB"),
            new DBSupportedCountries("United Kingdom", "GB"),
            new DBSupportedCountries("Wales", "GB"),
            new DBSupportedCountries("Equatorial Guinea", "GQ"),
            new DBSupportedCountries("Eritrea", "ER"),
            new DBSupportedCountries("Estonia", "EE"),
            new DBSupportedCountries("Eswatini", "SZ"),
            new DBSupportedCountries("Ethiopia", "ET"),
            new DBSupportedCountries("Faeroe Islands", "FO"),
            new DBSupportedCountries("Falkland Islands", "FK"),
            new DBSupportedCountries("Fiji", "FJ"),
            new DBSupportedCountries("Finland", "FI"),
            new DBSupportedCountries("France", "FR"),
            new DBSupportedCountries("French Guiana", "GF"),
            new DBSupportedCountries("French Southern Territories", "TF"),
            new DBSupportedCountries("Gabon", "GA"),
            new DBSupportedCountries("Gambia", "GM"),
            new DBSupportedCountries("Georgia", "GE"),
            new DBSupportedCountries("Germany", "DE"),
            new DBSupportedCountries("Ghana", "GH"),
            new DBSupportedCountries("Gibraltar", "GI"),
            new DBSupportedCountries("Cayman Islands", "KY"),
            new DBSupportedCountries("Grand Cayman", "KY"),
            new DBSupportedCountries("Great Thatch Island", "VG"),
            new DBSupportedCountries("Great Tobago Islands", "VG"),
            new DBSupportedCountries("Jost Van Dyke Islands", "VG"),
            new DBSupportedCountries("Norman Island", "VG"),
            new DBSupportedCountries("Tortola Island", "VG"),
            new DBSupportedCountries("British Virgin Islands", "VG"),
            new DBSupportedCountries("Greece", "GR"),
            new DBSupportedCountries("Greenland", "GL"),
            new DBSupportedCountries("Grenada", "GD"),
            new DBSupportedCountries("Guadeloupe", "GP"),
            new DBSupportedCountries("Guam", "GU"),
            new DBSupportedCountries("Guatemala", "GT"),
            new DBSupportedCountries("Guinea", "GN"),
            new DBSupportedCountries("Guinea Bissau", "GW"),
            new DBSupportedCountries("Guyana", "GY"),
            new DBSupportedCountries("Haiti", "HT"),
            new DBSupportedCountries("Heard and McDonald Islands", "HM"),
            new DBSupportedCountries("Honduras", "HN"),
            new DBSupportedCountries("Hong Kong", "HK"),
            new DBSupportedCountries("Hungary", "HU"),
            new DBSupportedCountries("Iceland", "IS"),
            new DBSupportedCountries("India", "IN"),
            new DBSupportedCountries("Indonesia", "ID"),
            new DBSupportedCountries("Iran", "IR"),
            new DBSupportedCountries("Iraq", "IQ"),
            new DBSupportedCountries("Ireland", "IE"),
            new DBSupportedCountries("Israel", "IL"),
            new DBSupportedCountries("Vatican City", "IT"),
            new DBSupportedCountries("Italy", "IT"),
            new DBSupportedCountries("San Marino", "IT"),
            new DBSupportedCountries("Ivory Coast", "CI"),
            new DBSupportedCountries("Jamaica", "JM"),
            new DBSupportedCountries("Japan", "JP"),
            new DBSupportedCountries("Jordan", "JO"),
            new DBSupportedCountries("Kazakhstan", "KZ"),
            new DBSupportedCountries("Kenya", "KE"),
            new DBSupportedCountries("Kiribati", "KI"),
            new DBSupportedCountries("Kuwait", "KW"),
            new DBSupportedCountries("Kyrgyzstan", "KG"),
            new DBSupportedCountries("Laos", "LA"),
            new DBSupportedCountries("Latvia", "LV"),
            new DBSupportedCountries("Lebanon", "LB"),
            new DBSupportedCountries("Lesotho", "LS"),
            new DBSupportedCountries("Liberia", "LR"),
            new DBSupportedCountries("Libya", "LY"),
            new DBSupportedCountries("Liechtenstein", "LI"),
            new DBSupportedCountries("Lithuania", "LT"),
            new DBSupportedCountries("Luxembourg", "LU"),
            new DBSupportedCountries("Macau", "MO"),
            new DBSupportedCountries("Macedonia", "MK"),
            new DBSupportedCountries("Madagascar", "MG"),
            new DBSupportedCountries("Malawi", "MW"),
            new DBSupportedCountries("Malaysia", "MY"),
            new DBSupportedCountries("Maldives", "MV"),
            new DBSupportedCountries("Mali", "ML"),
            new DBSupportedCountries("Malta", "MT"),
            new DBSupportedCountries("Marshall Islands", "MH"),
            new DBSupportedCountries("Martinique", "MQ"),
            new DBSupportedCountries("Mauritania", "MR"),
            new DBSupportedCountries("Mauritius", "MU"),
            new DBSupportedCountries("Mayotte", "YT"),
            new DBSupportedCountries("Mexico", "MX"),
            new DBSupportedCountries("Micronesia", "FM"),
            new DBSupportedCountries("Moldova", "MD"),
            new DBSupportedCountries("Monaco", "MC"),
            new DBSupportedCountries("Mongolia", "MN"),
            new DBSupportedCountries("Montenegro", "ME"),
            new DBSupportedCountries("Montserrat", "MS"),
            new DBSupportedCountries("Morocco", "MA"),
            new DBSupportedCountries("Mozambique", "MZ"),
            new DBSupportedCountries("Myanmar / Burma", "MM"),
            new DBSupportedCountries("Namibia", "NA"),
            new DBSupportedCountries("Nauru", "NR"),
            new DBSupportedCountries("Nepal", "NP"),
            new DBSupportedCountries("Netherlands, Holland", "NL"),
            new DBSupportedCountries("New Caledonia", "NC"),
            new DBSupportedCountries("New Zealand", "NZ"),
            new DBSupportedCountries("Nicaragua", "NI"),
            new DBSupportedCountries("Niger", "NE"),
            new DBSupportedCountries("Nigeria", "NG"),
            new DBSupportedCountries("Niue", "NU"),
            new DBSupportedCountries("Norfolk Island", "NF"),
            new DBSupportedCountries("North Korea", "KP"),
            new DBSupportedCountries("Northern Mariana Islands", "MP"),
            new DBSupportedCountries("Rota", "MP"),
            new DBSupportedCountries("Saipan", "MP"),
            new DBSupportedCountries("Tinian", "MP"),
            new DBSupportedCountries("Norway", "NO"),
            new DBSupportedCountries("Oman", "OM"),
            new DBSupportedCountries("Pakistan", "PK"),
            new DBSupportedCountries("Palau", "PW"),
            new DBSupportedCountries("Palestine", "PS"),
            new DBSupportedCountries("Panama", "PA"),
            new DBSupportedCountries("Papua New Guinea", "PG"),
            new DBSupportedCountries("Paraguay", "PY"),
            new DBSupportedCountries("Peru", "PE"),
            new DBSupportedCountries("Philippines", "PH"),
            new DBSupportedCountries("Pitcairn", "PN"),
            new DBSupportedCountries("Poland", "PL"),
            new DBSupportedCountries("Portugal", "PT"),
            new DBSupportedCountries("Puerto Rico", "PR"),
            new DBSupportedCountries("Qatar", "QA"),
            new DBSupportedCountries("Reunion", "RE"),
            new DBSupportedCountries("Romania", "RO"),
            new DBSupportedCountries("Russia", "RU"),
            new DBSupportedCountries("Rwanda", "RW"),
            new DBSupportedCountries("Samoa", "WS"),
            new DBSupportedCountries("Sao Tome and Principe", "ST"),
            new DBSupportedCountries("Saudi Arabia", "SA"),
            new DBSupportedCountries("Senegal", "SN"),
            new DBSupportedCountries("Serbia", "RS"),
            new DBSupportedCountries("Seychelles", "SC"),
            new DBSupportedCountries("Sierra Leone", "SL"),
            new DBSupportedCountries("Singapore", "SG"),
            new DBSupportedCountries("Slovak Republic", "SK"),
            new DBSupportedCountries("Slovenia", "SI"),
            new DBSupportedCountries("Solomon Islands", "SB"),
            new DBSupportedCountries("Somalia", "SO"),
            new DBSupportedCountries("South Africa", "ZA"),
            new DBSupportedCountries("South Georgia and South Sandwich Islands", "GS"),
            new DBSupportedCountries("South Korea", "KR"),
            new DBSupportedCountries("Spain, Canary Islands", "ES"),
            new DBSupportedCountries("Sri Lanka", "LK"),
            new DBSupportedCountries("St. Barthelemy", "BL"),
            new DBSupportedCountries("St. Christopher", "KN"),
            new DBSupportedCountries("St. Kitts And Nevis", "KN"),
            new DBSupportedCountries("St. John, St. Thomas", "VI"),
            new DBSupportedCountries("U.S. Virgin Islands", "VI"),
            new DBSupportedCountries("St. Croix Island", "VI"),
            new DBSupportedCountries("St. Helena", "SH"),
            new DBSupportedCountries("St. Lucia", "LC"),
            new DBSupportedCountries("St. Maarten (Dutch Control)", "SX"),
            new DBSupportedCountries("St. Martin (French Control)", "MF"),
            new DBSupportedCountries("St. Pierre", "PM"),
            new DBSupportedCountries("St. Vincent, Union Island", "VC"),
            new DBSupportedCountries("Sudan", "SD"),
            new DBSupportedCountries("Suriname", "SR"),
            new DBSupportedCountries("Svalbard and Jan Mayen Island", "SJ"),
            new DBSupportedCountries("Sweden", "SE"),
            new DBSupportedCountries("Switzerland", "CH"),
            new DBSupportedCountries("Syria", "SY"),
            new DBSupportedCountries("French Polynesia", "PF"),
            new DBSupportedCountries("Tahiti", "PF"),
            new DBSupportedCountries("Taiwan", "TW"),
            new DBSupportedCountries("Tajikistan", "TJ"),
            new DBSupportedCountries("Tanzania", "TZ"),
            new DBSupportedCountries("Thailand", "TH"),
            new DBSupportedCountries("Togo", "TG"),
            new DBSupportedCountries("Tokelau", "TK"),
            new DBSupportedCountries("Tonga", "TO"),
            new DBSupportedCountries("Trinidad and Tobago", "TT"),
            new DBSupportedCountries("Tunisia", "TN"),
            new DBSupportedCountries("Turkey", "TR"),
            new DBSupportedCountries("Turkmenistan", "TM"),
            new DBSupportedCountries("Turks and Caicos Islands", "TC"),
            new DBSupportedCountries("Tuvalu", "TV"),
            new DBSupportedCountries("U.S. Minor Outlying Islands", "UM"),
            new DBSupportedCountries("Uganda", "UG"),
            new DBSupportedCountries("Ukraine", "UA"),
            new DBSupportedCountries("United Arab Emirates", "AE"),
            new DBSupportedCountries("United States", "US"),
            new DBSupportedCountries("Uruguay", "UY"),
            new DBSupportedCountries("Uzbekistan", "UZ"),
            new DBSupportedCountries("Vanuatu", "VU"),
            new DBSupportedCountries("Venezuela", "VE"),
            new DBSupportedCountries("Vietnam", "VN"),
            new DBSupportedCountries("Wallis and Futuna Islands", "WF"),
            new DBSupportedCountries("Western Sahara", "EH"),
            new DBSupportedCountries("Yemen", "YE"),
            new DBSupportedCountries("Zambia", "ZM"),
            new DBSupportedCountries("Zimbabwe", "ZW")
        };

        //general application constants

        //////******Success responses******//// 
        public const string SUBCREATED = "Subscription created successfully";
        /// <summary>
        /// These success strings contain no placeholder tokens and can be shown as they are, unlike
        /// HRADDED and HRDELETED further down. The added messages use plural wording while the
        /// deleted ones use singular.
        /// </summary>
        public const string PinsAddedSuccess = "Pins added successfully";
        public const string CountriesAddedSuccess = "Countries added successfully";
        public const string ChangesSaved = "Changes were successfully saved";
        public const string PinsDeletedSuccess = "Pin deleted successfully";
        public const string CountryDeletedSuccess = "Country deleted successfully";
        public const string DomainCreated = "Domain created successfully";
        /// <summary>
        /// SCRequestSuccessAutoApproved and SCRequestApprovalNeeded give the two outcomes of
        /// submitting a request: approved at once, or waiting on an approver. SCRequestApproved and
        /// SCRequestDenied are the approver's later decision. AutoApproved further down is a short
        /// label rather than a sentence.
        /// </summary>
        public const string SCRequestSuccessAutoApproved = "Smart Card request was approved. You will receive an email with further instructions";
        public const string SCRequestApprovalNeeded = "Smart Card request is pending approval, the approver has been notified";
        public const string SCRequestApproved = "Smart Card request has been approved successfully";
        public const string SCRequestDenied = "Smart Card request has been denied successfully";
        /// <summary>
        /// SCLogisticsIssue sits in this group but its wording reports that sending the request
        /// onward did not work. Code that picks a message by its group would need to treat this one
        /// by its text.
        /// </summary>
        public const string SCLogisticsIssue = "There was an issue sending your smart card request to the smart card provider";
        public const string DomainDeleted = "Domain deleted successfully";
        public const string DomainUpdated = "Domain details updated successfully";
        /// <summary>
        /// AutoApproved and Automation are short labels rather than sentences, with no trailing
        /// period. They can be compared or stored as names, unlike the surrounding messages.
        /// </summary>
        public const string AutoApproved = "Auto Approved";
        public const string Automation = "Cyretro Automation";
        public const string SUBCHANGED = "Subscription changes saved successfully";
        /// <summary>
        /// Carries three tokens, $ADDED$, $UPDATED$ and $FAILED$, that must be replaced with counts
        /// before display. For example, replacing them with 3, 1 and 0 gives "3 entries added, 1
        /// entries updated, 0 entries where not valid". Any token left unreplaced is shown
        /// literally, dollar signs included.
        /// </summary>
        public const string HRADDED = "$ADDED$ entries added, $UPDATED$ entries updated, $FAILED$ entries where not valid";
        /// <summary>
        /// GoodCATest and GoodTAPTest are the success texts for the two connection checks. Their
        /// failure counterparts appear among the error messages, such as NoGraphAccess and
        /// NoTapAccess.
        /// </summary>
        public const string GoodCATest = "Successfully connected to CA";
        public const string GoodTAPTest = "Successfully connected to Azure AD";
        /// <summary>
        /// Reuses the $ADDED$ token for the number deleted and adds $ALREADYDELETED$ between it and
        /// $FAILED$, so replacing only the HRADDED tokens leaves $ALREADYDELETED$ visible. The
        /// value ends with a trailing space, which an exact text comparison would have to include.
        /// </summary>
        public const string HRDELETED = "$ADDED$ entries deleted, $ALREADYDELETED$ entries had previously been deleted, $FAILED$ entries where not valid ";
        /// <summary>
        /// BasicSupport, MediumSupport and BusinessCriticalSupport differ only in the response time
        /// they state: one business day, 24 hours or the next hour. Picking among them picks the
        /// wording for the request's support level.
        /// </summary>
        public const string BasicSupport = "Support request submitted, a member of our team will reach out within 1 business day.";
        public const string MediumSupport = "Support request submitted, a member of our team will reach out within 24 hours.";
        public const string BusinessCriticalSupport = "Support request submitted, a member of our team will reach out in the next hour.";
        /// <summary>
        /// SCDeleted, SCAssigned and SCRegistered confirm the three smart card actions. Their
        /// failure texts, such as ErrorDeletingSC and ErrorSCAlreadyAssigned, are in the General
        /// SC/PIV errors group.
        /// </summary>
        public const string SCDeleted = "Smart Card deleted successfully";
        public const string SCAssigned = "Smart Card assigned successfully";
        public const string SCRegistered = "Smart Card registered successfully";
        /// <summary>
        /// ClientVersionCreated matches the InvalidVersionNumber and InvalidDescription errors
        /// further down, which are named for the inputs a new client version carries.
        /// </summary>
        public const string ClientVersionCreated = "New client version saved successfully";
        /// <summary>
        /// PUKChanged is the success text for unblocking. PUKNotValidated, InvalidPUK and
        /// TooManyAttempts are among the messages named for the ways that flow can stop.
        /// </summary>
        public const string PUKChanged = "SmartCard unblocking finished successfully";
        /// <summary>
        /// CreatingAzResources and CreatingEZSCInstance are progress text for work still underway
        /// rather than results. Neither contains the word "successfully", which sets them apart
        /// from the rest of this group.
        /// </summary>
        public const string CreatingAzResources = "Creating Azure Resources (This can take up to 20 minutes)";
        public const string CreatingEZSCInstance = "Configuring Your Instance";
        /// <summary>
        /// FIDO2KeyRegistered and FIDO2KeyReset are the success side of ErrorRegisteringFIDO2Key
        /// and ErrorPullout. ErrorPullout concerns the key not being removed in time to start a
        /// reset.
        /// </summary>
        public const string FIDO2KeyRegistered = "FIDO Key registered successfully";
        public const string FIDO2KeyReset = "FIDO Key reset successfully";


        //////******Error responses******//// 
        public const string NoSmartCardError = "Error no SmartCard detected, please insert your smart card";
        /// <summary>
        /// The three ErrorInvalidDefaults messages cover a legacy card with no defaults entry, no
        /// PIN, or no admin key. These match the name, PIN and admin key passed to the
        /// DBLegacySCDefaults constructor for each card in LegacySmartCards.
        /// </summary>
        public const string ErrorInvalidDefaultsError = "Error please add defaults for all legacy smartcards";
        public const string ErrorInvalidDefaultsPinError = "Error please add a default pin for all legacy smartcards";
        public const string ErrorInvalidDefaultsAdminKeyError = "Error please add a default admin key for all legacy smartcards";
        /// <summary>
        /// ErrorGettingDefaultAdminKey asks the user to try again, which sets it apart from the
        /// three ErrorInvalidDefaults messages above; those instead ask for defaults to be added.
        /// </summary>
        public const string ErrorGettingDefaultAdminKey = "Error getting admin key for legacy smartcard, please try again";
        public const string SupportError = "Error sending support request, please try again later";
        /// <summary>
        /// HRERROR, MAPPINGERROR and HRDELETEERROR report a failed add, mapping or delete as a
        /// whole. HRADDED and HRDELETED instead report per-entry counts through their tokens.
        /// </summary>
        public const string HRERROR = "Error: There was an error adding HR entries";
        /// <summary>
        /// USERMAPPINGERROR says no mapping was found at all, while MAPPINGNOTFOUND further down
        /// refers to one requested mapping. InvalidUserMapping reports a mapping the user may not
        /// use.
        /// </summary>
        public const string USERMAPPINGERROR = "Error: No user mapping was found";
        public const string MAPPINGERROR = "Error: There was an error adding user mappings";
        public const string HRDELETEERROR = "Error: There was an error deleting HR entries";
        /// <summary>
        /// NOCHANGESDETECTED has no "Error" prefix, unlike its neighbours. Text that checks for the
        /// word Error at the start would not treat it as a failure.
        /// </summary>
        public const string NOCHANGESDETECTED = "No changes were detected";
        /// <summary>
        /// EMPLOYEENOTFOUND, EMPLOYEENOTACTIVE and EMPLOYEENOTACTIVEAAD separate three cases. The
        /// person is missing from the HR data, present but not active, or not found in the
        /// directory, in that order.
        /// </summary>
        public const string EMPLOYEENOTFOUND = "Error: Employee not found in HR database";
        public const string EMPLOYEENOTACTIVE = "Error: Employee is not an active employee";
        public const string EMPLOYEENOTACTIVEAAD = "Error: This Account was not found in Azure AD";
        /// <summary>
        /// EMPLOYEEMAXYUBIS states that a per-user limit was reached. NOSCERROR further down says
        /// at least one smart card must be allowed per user, so a limit of zero is rejected by its
        /// own message.
        /// </summary>
        public const string EMPLOYEEMAXYUBIS = "Error: This user has reached the maximum number of smart cards";
        /// <summary>
        /// DOMAINNOTFOUND and DomainDoesntExist further down both say a domain is missing but with
        /// different wording. A check that compares the message text has to name the exact one it
        /// expects.
        /// </summary>
        public const string DOMAINNOTFOUND = "Error: The domain requested was not found";
        public const string InvalidDomainID = "Error: The domain ID is not valid";
        public const string MAPPINGNOTFOUND = "Error: The user mapping requested was not found";
        /// <summary>
        /// The CANTBENULL messages name which input was missing: the subscription, the domain
        /// details, the domain ID or the domain name. InvalidDomainID above covers an ID that is
        /// present but not valid.
        /// </summary>
        public const string SUBCANTBENULL = "Error: Subscription cannot be null";
        public const string DOMAINCANTBENULL = "Error: Domain details cannot be null";
        public const string DOMAINIDCANTBENULL = "Error: Domain ID cannot be null";
        public const string DOMAINNAMECANTBENULL = "Error: Domain name cannot be null";
        /// <summary>
        /// DomainAlreadyExists and DomainDoesntExist are opposite results of the same existence
        /// check on a domain.
        /// </summary>
        public const string DomainAlreadyExists = "Error: This domain already exists";
        public const string DomainDoesntExist = "Error: This domain does not exist";
        /// <summary>
        /// GovIDNotSupported and OnPremCANotSupported report features the subscription does not
        /// allow. Their names line up with the GovIDAuth and ONPREM labels above.
        /// </summary>
        public const string GovIDNotSupported = "Error: ID verification is not supported by your subscription";
        public const string OnPremCANotSupported = "Error: Only EZCA CAs are supported by your subscription";
        /// <summary>
        /// The Invalid messages from here on each name a single bad input. Most end with a period,
        /// though KeyTypeNotSupported and the CA messages further down do not.
        /// </summary>
        public const string InvalidAgentURL = "Error: Please enter a valid agent URL.";

        /// <summary>
        /// InvalidTenantID is a format message, while InvalidHRTenantAAD further down reports a
        /// tenant that could not be reached. The pair separates a bad value from a failed
        /// connection.
        /// </summary>
        public const string InvalidTenantID = "Error: Please enter a valid tenant ID.";
        /// <summary>
        /// InvalidSupportType goes with VALIDSUPTYPES and SUPPORTTYPE above, by name.
        /// </summary>
        public const string InvalidSupportType = "Error: Please enter a valid support type.";
        /// <summary>
        /// InvalidAuthenticationMethod refers to a method not enabled for the domain, and
        /// NoAuthMethods further down to a domain with none selected at all.
        /// </summary>
        public const string InvalidAuthenticationMethod = "Error: This authentication method is not supported for this domain.";
        public const string InvalidUserClearances = "Error: You are not allowed to request access to this domain.";
        public const string InvalidUserInDomain = "Error: This user does not exist in this domain.";
        public const string InvalidReason = "Error: Invalid Reason.";
        public const string InvalidUserMapping = "Error: You are not allowed to request a smart card for this user.";
        /// <summary>
        /// ErrorCreatingCert and ErrorRegisteringFIDO2Key ask the user to retry later.
        /// ERRORRegisteringFIDOKey further down is the partial-failure case in which the identity
        /// itself was still created.
        /// </summary>
        public const string ErrorCreatingCert = "Error requesting certificate, please try again later";
        public const string ErrorRegisteringFIDO2Key = "Error requesting FIDO2 Key, please try again later";
        /// <summary>
        /// NoAuthorizedDomains asks for at least one domain ID. NoCAs and NoBootstrapAdmins below
        /// follow the same pattern for CAs and bootstrap admins.
        /// </summary>
        public const string NoAuthorizedDomains = "Error: Please enter at least one authorized domain ID";
        public const string NotAuthorized = "Error: You are not authorized to perform this action";
        /// <summary>
        /// NotRightDocument, ExpiredDocument and IDInfoMissmatch separate three ways an ID check
        /// can fail. These are a different document number, an expired document, and details that
        /// do not match the stored record.
        /// </summary>
        public const string NotRightDocument = "Error: Your document number does not match the document number registered in HR, please make sure you use the same ID";
        public const string ExpiredDocument = "Error: Your document is expired";
        public const string IDInfoMissmatch = "Error: Your document information does not match the information in our database";
        /// <summary>
        /// ErrorProcessingID invites a retry, whereas ErrorIDDeclined directs the user to their
        /// helpdesk. So the first reads as a processing failure and the second as a final decision.
        /// </summary>
        public const string ErrorProcessingID = "Error: There was an error processing the ID please try again";
        public const string ErrorIDDeclined = "Error: Your ID Validation was declined, contact your IT helpdesk for more information";
        /// <summary>
        /// Holds one $DOMAIN$ token that must be replaced before display. For example, replacing it
        /// with "contoso.com" gives "Error: contoso.com is not a registered domain in EZSmartCard".
        /// </summary>
        public const string DomainNotRegistered = "Error: $DOMAIN$ is not a registered domain in EZSmartCard";
        /// <summary>
        /// NOSCERROR states that the per-user smart card limit must be at least one.
        /// </summary>
        public const string NOSCERROR = "Error: At least one Smart Card must be allowed per user";
        public const string KeyTypeNotSupported = "Error: The cryptographic key type selected is not supported";
        public const string NoCAs = "Error: At least one CA is required to create a domain";
        /// <summary>
        /// NoBootstrapAdmins covers an empty admin list, and BootstrapAdminNull covers a single
        /// missing entry in that list.
        /// </summary>
        public const string NoBootstrapAdmins = "Error: At least one Bootstrap admin is required to enable IT Desk Smart Card Creation";
        public const string BootstrapAdminNull = "Error: Bootstrap admin cannot be null";
        /// <summary>
        /// NoCA, CADomainIDError, CANameError and CATemplateNameError cover a missing CA, a CA
        /// whose domain ID differs from the domain's, and bad CA or template names. The domain-ID
        /// rule means a CA must carry the ID of the domain it is added to.
        /// </summary>
        public const string NoCA = "Error: Domain CA cannot be null";
        public const string CADomainIDError = "Error: CA's domain ID must match the domain's domain ID";
        public const string CANameError = "Error: Invalid CA name";
        public const string CATemplateNameError = "Error: Invalid CA template name";
        /// <summary>
        /// NOSCTYPEERROR asks for at least one smart card type, the counterpart of NOSCERROR, which
        /// asks for a count of at least one.
        /// </summary>
        public const string NOSCTYPEERROR = "Error: At least one Smart Card type must be selected";
        /// <summary>
        /// InvalidDistribution, InvalidTouchPolicy and InvalidPinPolicy go by name with
        /// VALIDDISTRIBUTIONTYPES, VALIDTOUCHTYPES and VALIDPINPOLICYTYPES. Those lists define
        /// which values each message is named for rejecting.
        /// </summary>
        public const string InvalidDistribution = "Error: Please select a valid distribution point";
        public const string InvalidTouchPolicy = "Error: Please enter a valid touch policy";
        public const string InvalidPinPolicy = "Error: Please enter a valid PIN policy";

        public const string ErrorSettingFIDOPin = "Error: setting FIDO2 PIN";
        public const string InvalidPinLength = "Error: Please enter a minimum PIN length between 4 and 8 characters";
        /// <summary>
        /// InvalidPinChars asks for at least one allowed character type, so a PIN setting that
        /// turns every type off has this message.
        /// </summary>
        public const string InvalidPinChars = "Error: Please allow at least one type of characters for PIN usage";
        /// <summary>
        /// Holds two tokens, $YUBI$ and $DISTRIBUTOR$, to be replaced with a model and a
        /// distributor. For example, replacing $YUBI$ with YK5FIPS fits a model that
        /// VALIDYUBICODISTRIBUTIONKEYS leaves out.
        /// </summary>
        public const string InvalidYubiType = "Error: $YUBI$ is not supported by $DISTRIBUTOR$";

        public const string MINPINRETRIES = "Error: A minimum of 1 pin retry is required";
        public const string MAXPINRETRIES = "Error: PIV sets the maximum number of allowed PIN retries at 10";
        /// <summary>
        /// The SUBNO messages each require at least one entry, covering owners, smart card admins,
        /// PUK admins and countries. The admin ones apply only when the matching feature is on.
        /// </summary>
        public const string SUBNOOWNERS = "Error: At least one valid owner is required";
        public const string SUBNOSCADMINS = "Error: At least one valid smart card administrator is required if Smart Card assignment is required";
        public const string SUBNOPUKADMINS = "Error: At least one valid PUK administrator is required if Smart Card PUK recovery is enabled";
        public const string SUBNOCountries = "Error: At least one valid country is required";
        /// <summary>
        /// SUBNOCERT asks for a certificate, and the cert messages further down separate expired,
        /// wrongly named, or too many alternate names.
        /// </summary>
        public const string SUBNOCERT = "Error: Please enter the certificate for this subscription";
        public const string InvalidHRTenant = "Error: Please enter a valid source tenant ID for user import";
        public const string InvalidHRGroup = "Error: Please enter a valid source group ID for user import";
        /// <summary>
        /// InvalidHRGroup covers a bad group ID, while InvalidHRGroupAAD covers a group that was
        /// found but had no members, so the two need separate handling.
        /// </summary>
        public const string InvalidHRGroupAAD = "Error: Could not find any memebers for the specified group, please validate the information provided";
        public const string InvalidHRTenantAAD = "Error: Could not connect to the provided source tenant ID";
        public const string NOUSERCLAIMS = "Error: Getting user information, please try again";
        /// <summary>
        /// SUBEXISTS and SUBDOESNTEXIST are the two sides of a subscription existence check, like
        /// the domain pair above.
        /// </summary>
        public const string SUBEXISTS = "Error: A subscription has already been registered";
        public const string SUBDOESNTEXIST = "Error: Could not find subscription";
        /// <summary>
        /// SubIsExpired and SUBEXPIRED both report an expired subscription with different wording.
        /// CertificateIsExpired is the certificate counterpart.
        /// </summary>
        public const string SubIsExpired = "Error: Subscription is expired";
        public const string CertificateIsExpired = "Error: Certificate is expired";
        /// <summary>
        /// SUBCertSubjectError and SUBCertSubjectAltError describe a certificate whose subject does
        /// not match the subscription ID, or that has more than one alternate name.
        /// </summary>
        public const string SUBCertSubjectError = "Error: Subject name does not match subscription ID";
        public const string SUBCertSubjectAltError = "Error: Many subject alternate names found";
        public const string SUBEXPIRED = "Error: Your organization's subscription is expired";
        /// <summary>
        /// ERRORCREATINGSUB reports a server-side failure, while SUBEXISTS covers a subscription
        /// that already exists, so a create attempt has two distinct failure texts.
        /// </summary>
        public const string ERRORCREATINGSUB = "Error: There was a server error creating the subscription";
        /// <summary>
        /// ACCESSERROR refers to viewing a page, while ActionACCESSERROR further down refers to
        /// performing an action; the wording is the only difference.
        /// </summary>
        public const string ACCESSERROR = "Error: You do not have permission to view this page";
        /// <summary>
        /// ErrorPinNotFound and ErrorCountryNotFound go with PinsDeletedSuccess and
        /// CountryDeletedSuccess in the success group.
        /// </summary>
        public const string ErrorPinNotFound = "Error: Pin not found.";
        public const string ErrorPullout = "Error: the Yubikey was not removed in time to begin the FIDO reset process";
        /// <summary>
        /// Ends with a colon and a space so that a serial number can follow. For example, appending
        /// "12345678" gives "Error: please remove the Yubikey with serial number: 12345678".
        /// </summary>
        public const string ErrorWrongYubi = "Error: please remove the Yubikey with serial number: ";
        /// <summary>
        /// ErrorYubiNotFound has no "Error:" prefix and reads as a short status, unlike the
        /// messages around it.
        /// </summary>
        public const string ErrorYubiNotFound = "SmartCard Disconnected Error";
        public const string ErrorCountryNotFound = "Error: Country not found.";
        /// <summary>
        /// ERRORCONTACTINGSERVERREFRESH and ERRORCONTACTINGSERVERTRY differ only in asking for a
        /// page refresh versus a retry.
        /// </summary>
        public const string ERRORCONTACTINGSERVERREFRESH = "Error contacting server, please refresh the page";
        public const string ERRORCONTACTINGSERVERTRY = "Error contacting server, please try again";
        /// <summary>
        /// ERRORRegisteringFIDOKey reports partial success: the key step failed but the identity
        /// can still be used, which sets it apart from the plain failure in
        /// ErrorRegisteringFIDO2Key.
        /// </summary>
        public const string ERRORRegisteringFIDOKey = "Error registering FIDO2 Key. However, the identity was created successfully and can be used.";

        /// <summary>
        /// INVALIDSUBCERTIFICATE, INVALIDCERTIFICATE and InvalidSmartCardCert name which
        /// certificate was rejected.
        /// </summary>
        public const string INVALIDSUBCERTIFICATE = "Error: Invalid Subscription Certificate";
        public const string INVALIDCERTIFICATE = "Error: Invalid Certificate";
        public const string INVALIDREQUEST = "Error: Invalid Request";
        /// <summary>
        /// InvalidManagementKey and InvalidAttestationCert refer to inputs checked during smart
        /// card work. ErrorValidatingMgmtKey further down is the retryable counterpart.
        /// </summary>
        public const string InvalidManagementKey = "Error: Invalid management key";
        public const string InvalidAttestationCert = "Error: Invalid attestation certificate";
        public const string InvalidSubscriptionID = "Error: Invalid subscription ID";
        /// <summary>
        /// The four subdomain messages give the rules as the text states them: lower-case only, not
        /// already registered, no blocked word, and fewer than 15 characters. A subdomain of 14
        /// characters fits the wording of SubdomainTooLong.
        /// </summary>
        public const string InvalidSubdomain = "Error: Invalid sub domain, sub domains must only contain lower case characters";
        public const string SubdomainAlreadyUsed = "Error: Invalid sub domain, this sub domain is already registered";
        public const string SubdomainBlocked = "Error: Invalid sub domain, this sub domain contains a blocked word";
        public const string SubdomainTooLong = "Error: Invalid sub domain, sub domains must be less than 15 characters";
        public const string InvalidSmartCardCert = "Error: Invalid SmartCard certificate";
        /// <summary>
        /// InvalidRegion and InvalidCSR are single-reason rejections with no tokens.
        /// </summary>
        public const string InvalidRegion = "Error: This region is not supported by EZ Smart Card";
        public const string InvalidCSR = "Error: Invalid CSR";
        /// <summary>
        /// NoGraphAccess and NoTapAccess report failures against the directory. They are the
        /// failure side of GoodTAPTest and tell the user to check the application's registration.
        /// </summary>
        public const string NoGraphAccess = "Error: Could not read from Azure directory, please make sure the EZSmartCard application is registered in this tenant.";
        public const string NoTapAccess = "Error: Could not create TAP for user, please make sure the EZSmartCard application is registered in this domain and TAP is enabled";
        /// <summary>
        /// InvalidHRUsers asks for at least one valid object, so an empty import list has this
        /// message.
        /// </summary>
        public const string InvalidHRUsers = "Error: Invalid HR objects, please add at least one valid object";
        public const string InvalidVersionNumber = "Error: Invalid version number";
        public const string InvalidDescription = "Error: Invalid description";
        public const string InvalidSerialNumber = "Error: Invalid SerialNumber";
        public const string InvalidPUK = "Error: Invalid PUK";
        public const string NoAuthMethods = "Error: Please select at least one authentication method for this domain";
        /// <summary>
        /// TooManyAttempts has no count in it, so the limit is not shown to the user.
        /// </summary>
        public const string TooManyAttempts = "Error: Too many attempts";
        /// <summary>
        /// PUKManagementIsNotSupported and SmartCardPUKNotMananged separate a feature that is off
        /// from one card that is outside PUK management.
        /// </summary>
        public const string PUKManagementIsNotSupported = "Error: PUK management is not supported";
        public const string PUKNotValidated = "Error: could not validate PUK";
        /// <summary>
        /// INVALIDCERTIFICATEFILE, EMPTYCERT and NOTBASED64 cover a wrong file type, an empty value
        /// and a value that is not base64. EMPTYCERT and NOTBASED64 have no colon after "Error".
        /// </summary>
        public const string INVALIDCERTIFICATEFILE = "Error: only .cer files are supported.";
        public const string SmartCardNotFound = "Error: SmartCard not found in Database";
        public const string SmartCardPUKNotMananged = "Error: SmartCard PUK is not managed by EZSmartCard";
        public const string EMPTYCERT = "Error Certificate Cannot Be Empty";
        public const string NOTBASED64 = "Error only base64 encoded certificates are supported";
        /// <summary>
        /// The SIEM messages here have no "Error" prefix, and SAVEDSIEM at the end is a success
        /// text placed in the error group.
        /// </summary>
        public const string INVALIDSIEMPROVIDER = "Invalid SIEM provider";
        public const string INVALIDSIEMPWORKSPACEID = "Invalid SIEM Workspace ID";
        public const string INVALIDSIEMPWORKSPACEKEY = "Invalid Workspace Key";
        public const string InvalidCrowdStrikeURL = "Invalid Ingestion Host Name";
        public const string InvalidCrowdStrikeKey = "Invalid Ingestion Token";
        /// <summary>
        /// ERRORTESTINGSIEM and ERRORSavingSIEM differ only in naming the test or the save step,
        /// and both send the user to support if the problem continues.
        /// </summary>
        public const string ERRORTESTINGSIEM = "Error testing SIEM connection, please try again. If this error persists, contact our support team.";
        public const string ERRORSavingSIEM = "Error saving SIEM connection, please try again. If this error persists, contact our support team.";
        public const string ERRORVALIDSIEMKEY = "Please enter a valid Key for the new connection";
        public const string SAVEDSIEM = "SIEM Changes saved successfully";

        //Classic experience
        public const string ErrorDeletingDomain = "Error deleting domain, please try again";
        /// <summary>
        /// The classic messages use "Invaild" in the field names, and the names must be used as
        /// written, since a corrected spelling would not compile against them.
        /// </summary>
        public const string ErrorNoDomainForUser = "Error there are no domains available for this user";
        public const string ErrorInvaildUPN = "Error: please enter a valid user name";
        public const string ErrorInvaildEmail = "Error: please enter a valid email";
        public const string ErrorInvalidSessionID = "Error: invalid session ID, please try again.";

        /// <summary>
        /// The name and address messages each name a single form field. ErrorInvaildName asks only
        /// for a value, while the others ask for a valid one.
        /// </summary>
        public const string ErrorInvaildName = "Error: please enter a Name";
        public const string ErrorInvaildAddress = "Error: please enter a valid Address";
        public const string ErrorInvaildCity = "Error: please enter a valid City";
        public const string ErrorInvaildState = "Error: please enter a valid State"; 
        public const string ErrorInvaildCountry = "Error: please enter a valid Country"; 
        public const string ErrorInvaildZipCode = "Error: please enter a valid zip code";

        /// <summary>
        /// ErrorInvaildReason and ErrorInvaildSCType go with the reason and smart card type fields
        /// of a request. InvalidReason above is a shorter wording for a related case.
        /// </summary>
        public const string ErrorInvaildReason = "Error: please enter a reason for requesting the smart card";
        public const string ErrorInvaildSCType = "Error: please select a valid Smart Card Type";

        //General SC/PIV errors
        public const string ErrorRequestingSC = "Error requesting Smart Card, please try again";
        /// <summary>
        /// The management key messages separate saving, a system failure during validation, and a
        /// validation that failed. All three ask for a retry.
        /// </summary>
        public const string ErrorSavingMgmtKey = "Error saving management key, please try again";
        public const string ErrorSystemValidatingMgmtKey = "System Error validating management key, please try again";
        public const string ErrorValidatingMgmtKey = "Error validating management key, please try again";
        /// <summary>
        /// ErrorSavingPUK and ErrorGettingPUK are retryable failures, unlike InvalidPUK and
        /// PUKNotValidated in the error group above.
        /// </summary>
        public const string ErrorSavingPUK = "Error saving PUK, please try again";
        public const string ErrorGettingPUK = "Error getting PUK, please try again";
        public const string ErrorDeletingSC = "Error deleting Smart Card, please try again";
        public const string ErrorGettingSCs = "Error getting Smart Cards, please try again";
        public const string ErrorGettingSCDefaults = "Error getting Smart Card default values, please try again";
        /// <summary>
        /// ErrorSCNotFound, ErrorSCNotRegistered, ErrorSCNotRegisteredToUser and ErrorSCDeleted
        /// separate a missing card, an unregistered card, a card owned by someone else, and a
        /// deleted card.
        /// </summary>
        public const string ErrorSCNotFound = "Error: Smart Card not found, please try again";
        public const string ErrorSCNotRegistered = "Error: This Smart Card is not registered please use a company issued Smart Card";
        public const string ErrorSCNotRegisteredToUser = "Error: This Smart Card is not registered to you.";
        public const string ErrorSCDeleted = "Error: This Smart Card has been deleted and can no longer be used.";
        public const string ErrorSCReqNotFound = "Error: Smart Card request not found, please try again";
        /// <summary>
        /// The assignment messages cover a card already assigned, not assigned, used before
        /// assignment, or assigned to another user. ErrorSCNotAssignedToUser states that assignment
        /// must come before use.
        /// </summary>
        public const string ErrorSCAlreadyAssigned = "Error: This Smart Card already been assigned";
        public const string ErrorSCNotAssigned = "Error: This Smart Card has not been assigned";
        public const string ErrorSCNotAssignedToUser = "Error: Hardware tokens must be assigned before being used";
        public const string ErrorSCAssignedToOtherUser = "Error: This Smart Card already been assigned to another user";
        public const string ErrorSCAlreadyExists = "Error: This Smart Card already exists";
        /// <summary>
        /// ErrorReqAlreadyApprovedDenied and ErrorReqAlreadyAssigned cover a request acted on a
        /// second time, for a review and for an assignment.
        /// </summary>
        public const string ErrorReqAlreadyApprovedDenied = "Error: this request has already been reviewed";
        public const string ErrorReqAlreadyAssigned = "Error: this request has already been assigned";
        public const string ActionACCESSERROR = "Error: You do not have permission perform this action";
        /// <summary>
        /// SCRevocationError concerns the certificates on a card rather than the card record
        /// itself.
        /// </summary>
        public const string SCRevocationError = "Error revoking Smart Card certificates";


        /// <summary>
        /// ErrorTimePeriodNotSupported goes with DashboardDates and ErrorInvalidAuditType with
        /// AuditTypes, so a value outside those lists has these texts.
        /// </summary>
        public const string ErrorTimePeriodNotSupported = "Error time period not supported";
        public const string ErrorInvalidAuditType = "Error: Invalid audit type";

        /// <summary>
        /// ErrorGettingFIDO2Keys and ErrorDeletingFIDO2Key are the FIDO2 counterparts of
        /// ErrorGettingSCs and ErrorDeletingSC.
        /// </summary>
        public const string ErrorGettingFIDO2Keys = "Error getting FIDO2 Keys";
        public const string ErrorDeletingFIDO2Key = "Error deleting FIDO2 Key";

        /// <summary>
        /// TAPError and ErrorRequestingQRPhone hold the same text, so a caller cannot tell the two
        /// cases apart from the message alone.
        /// </summary>
        public const string TAPError = "Error getting credential from Microsoft. Please try again";

        public const string ErrorRequestingQRPhone = "Error getting credential from Microsoft. Please try again";

        /// <summary>
        /// GraphTokenError names the refresh token and differs in wording from TAPError and
        /// ErrorRequestingQRPhone.
        /// </summary>
        public const string GraphTokenError = "Error getting refresh token from Microsoft. Please try again";

        //////******Metadata******//// 
        public const string FIDO2Key = "FIDO2 Key";
        /// <summary>
        /// PhoneAuth is spaced display text, and UserUsage is all lower case, unlike the "User"
        /// entry in ValidAdminTypes.
        /// </summary>
        public const string PhoneAuth = "Phone Enrollment";
        public const string UserUsage = "user";

        /// <summary>
        /// Legacy is a single capitalized word and matches the Legacy prefix used in
        /// LegacySmartCards and LegacySCDefaults by name.
        /// </summary>
        public const string Legacy = "Legacy";

        /// <summary>
        /// These three audit names, together with SCReqAudit further down, make up AuditTypes.
        /// Changing their text changes the values that list accepts.
        /// </summary>
        public const string PUKRetrievalAudit = "PUK Retrieval";
        public const string PUKChangesAudit = "PUK Changes";
        public const string CertificateCreatedAudit = "Certificate Requests";

        /// <summary>
        /// SIEMEMAILSUBJECT begins with a bracketed tag, so a subject comparison must include the
        /// brackets.
        /// </summary>
        public const string SIEMEMAILSUBJECT = "[Action Required] Fix SIEM Connection";

        /// <summary>
        /// The SIEM table names are lower-case with underscores. SIEMSecurityAlertsTable is the
        /// table named for the three security-alert descriptions below.
        /// </summary>
        public const string SIEMSUBCHANGETABLE = "admin_changes";
        public const string SIEMFIDOKeys = "fido_keys";
        public const string SIEMCertificates = "smartcard_registrations";
        public const string SIEMTAPRequests = "tap_requests";
        public const string SIEMSecurityAlertsTable = "security_alerts";
        public const string SIEMTESTTABLE = "test_connections";
        /// <summary>
        /// SIEMPREFIX is upper case with no separator, so anything joined to it runs straight on,
        /// as in "SIEMKEY" + "abc" giving "SIEMKEYabc".
        /// </summary>
        public const string SIEMPREFIX = "SIEMKEY";

        /// <summary>
        /// The three SIEM descriptions each go by name with one of SIEMReplayAttack,
        /// SIEMPUKChangeAttempt and SIEMPUKChange below.
        /// </summary>
        public const string SIEMReplayAttackDescription = "A smart card attestation certificate was replayed to try to impersonate that user.";
        public const string SIEMPUKChangeAttemptDescription = "A failed PUK change attempt has been detected, attackers might try to use this API to brute force PUK keys. Please verify smart card owner still has this smart card";        
        public const string SIEMPUKChangeDescription = "The PUK for a smart card has been successfully changed. Please verify smart card owner still has this smart card";
        /// <summary>
        /// NumberPUKAccess and NumberSCReqs begin with "#", and SCReqAudit is the first entry in
        /// AuditTypes.
        /// </summary>
        public const string NumberPUKAccess = "# of PUK retrievals";
        public const string NumberSCReqs = "# of SmartCard Requests";
        public const string SCReqAudit = "SmartCard Requests";

      
        /// <summary>
        /// Three consecutive ints, 22, 23 and 24, whose names match the three description strings
        /// above, so each int can be paired with its description by name.
        /// </summary>
        public const int SIEMReplayAttack = 22;
        public const int SIEMPUKChangeAttempt = 23;
        public const int SIEMPUKChange = 24;


        //General Case
        public const string ALWAYS = "Always";
        /// <summary>
        /// NEVER and ALWAYS appear in both policy lists, while CACHED and ONCE below each appear in
        /// only one.
        /// </summary>
        public const string NEVER = "Never";
        /// <summary>
        /// The three date labels are the entries of DashboardDates, in the same order.
        /// </summary>
        public const string Last7Days = "Last 7 days";
        public const string Last30Days = "Last 30 days";
        public const string LastYear = "Last Year";
        /// <summary>
        /// CACHED and ONCE are full sentences that start with a capitalized word and a colon. A
        /// short label can be taken from the text before the colon, but a membership check needs
        /// the whole sentence.
        /// </summary>
        public const string CACHED = "Cached: a touch is not needed if the YubiKey had been touched in the last 15 seconds, otherwise a touch is needed";
        public const string ONCE = "Once: the PIN is needed once per session";

        /// <summary>
        /// Each distribution value is a full sentence that starts with the distributor's label and
        /// a colon, so a membership test against VALIDDISTRIBUTIONTYPES needs the whole sentence,
        /// while splitting at the first colon gives the label, for example "Self".
        /// </summary>
        public const string KeyDistributionSelf = "Self: The company will purchase the SmartCards and distribute them to their users.";        
        public const string KeyDistributionCyretro = "Cyretro: Cyretro will purchase the SmartCards and distribute them to the organization's users.";        
        public const string KeyDistributionYubico = "Yubico: The organization is a member of the Yubico's Yubi Enterprise Delivery Program.";

        //ID verification statuses
        public const string PassBaseCreated = "created";
        /// <summary>
        /// These five ID check statuses are all lower case, so an ordinal comparison with
        /// "Approved" or "PENDING" fails. Together with PassBaseCreated they give six distinct
        /// values.
        /// </summary>
        public const string PassBaseProcessing = "processing";
        public const string PassBasePending = "pending";
        public const string PassBaseApproved = "approved";
        public const string PassBaseDeclined = "declined";

    }






}
