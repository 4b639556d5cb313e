/*
 * Checks two shared steps of sign-in and key enrolment. The first reads the tenant, user id and
 * name from a principal's claims. The second turns a CTAP2 make-credential reply from a security
 * key into the base64url attestation object and credential id that WebAuthn expects. AuthData and
 * Response build that reply by hand with CborWriter, and ReadAttestation decodes what
 * FIDOCredentialCreateResponse produced so each test can compare it field by field with the input.
 */
using System.Formats.Cbor;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using Microsoft.IdentityModel.Tokens;
using Yubico.YubiKey.Fido2;

namespace EZIDWebSharedModels.Tests;

public class ClaimsAndCredentialTests
{
    /// <summary>
    /// The full claim type URI behind ClaimTypes.NameIdentifier.
    /// </summary>
    const string Nid = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier";

    /// <summary>
    /// Builds an authenticated principal holding the three claims the service reads, minus the one
    /// whose type equals without, so a test can drop each claim in turn.
    /// </summary>
    static ClaimsPrincipal Principal(string without = null)
    {
        var claims = new[] { new Claim("iss", "tenant-1"), new Claim("uid", "user-1"), new Claim(Nid, "ann@contoso.test") };
        return new ClaimsPrincipal(new ClaimsIdentity(claims.Where(c => c.Type != without), "test"));
    }

    [Fact]
    public void GetClaimUserInfo_CompleteClaims_FillsModel()
    {
        var ui = OktaClaimService.GetClaimUserInfo(Principal());
        // iss maps to the tenant, uid to the user guid and the name identifier to the user name,
        // and the type is expected to be "User".
        Assert.Equal(("tenant-1", "user-1", "ann@contoso.test", "User"), (ui.TenantId, ui.UserGuid, ui.UserName, ui.Type));
    }

    [Theory]
    [InlineData("iss")]
    [InlineData("uid")]
    [InlineData(Nid)]
    public void GetClaimUserInfo_MissingClaim_ReturnsNull(string missing)
    {
        Assert.Null(OktaClaimService.GetClaimUserInfo(Principal(missing)));
    }

    // authData per WebAuthn: rpIdHash(32) | flags | signCount(4) [| aaguid(16) | credIdLen(2) | credId | COSE key]
    static byte[] AuthData(byte[] credId)
    {
        // rpIdHash is the SHA-256 of the relying party id, which gives 32 bytes.
        var data = new List<byte>(SHA256.HashData("contoso.test"u8.ToArray()));
        // Flag 0x01 means user present, and 0x41 adds 0x40 for attested credential data, which is
        // what makes the credential id and key follow.
        data.Add((byte)(credId == null ? 0x01 : 0x41));
        // Sign count 7 as a 4-byte big-endian value.
        data.AddRange(new byte[] { 0, 0, 0, 7 });
        if (credId != null)
        {
            data.AddRange(new byte[16]);
            // The credential id length as two big-endian bytes: 40 bytes gives 0x00 0x28.
            data.Add((byte)(credId.Length >> 8)); data.Add((byte)credId.Length);
            data.AddRange(credId);
            var p = ECDsa.Create(ECCurve.NamedCurves.nistP256).ExportParameters(false).Q;
            var key = new CborWriter(CborConformanceMode.Ctap2Canonical);
            // A COSE EC2 public key: kty 2 (EC2), alg -7 (ES256), crv 1 (P-256), then the x and y
            // coordinates of a fresh P-256 key.
            key.WriteStartMap(5);
            key.WriteInt32(1); key.WriteInt32(2); key.WriteInt32(3); key.WriteInt32(-7);
            key.WriteInt32(-1); key.WriteInt32(1); key.WriteInt32(-2); key.WriteByteString(p.X);
            key.WriteInt32(-3); key.WriteByteString(p.Y);
            key.WriteEndMap();
            data.AddRange(key.Encode());
        }
        return data.ToArray();
    }

    // CTAP2 authenticatorMakeCredential response: {1: fmt, 2: authData, 3: attStmt}
    // (this SDK version rejects fmt "none" with an empty attStmt, so both cases use "packed")
    static MakeCredentialData Response(byte[] authData, byte[] sig, byte[] cert)
    {
        // Ctap2Canonical requires integer keys in ascending order, so the fields are written as 1,
        // 2, 3.
        var w = new CborWriter(CborConformanceMode.Ctap2Canonical);
        w.WriteStartMap(3);
        w.WriteInt32(1); w.WriteTextString("packed");
        w.WriteInt32(2); w.WriteByteString(authData);
        w.WriteInt32(3);
        w.WriteStartMap(cert == null ? 2 : 3);
        w.WriteTextString("alg"); w.WriteInt32(-7);
        w.WriteTextString("sig"); w.WriteByteString(sig);
        if (cert != null) { w.WriteTextString("x5c"); w.WriteStartArray(1); w.WriteByteString(cert); w.WriteEndArray(); }
        w.WriteEndMap();
        w.WriteEndMap();
        return new MakeCredentialData(w.Encode());
    }

    /// <summary>
    /// Reads fmt as text and authData as bytes, and keeps any other value (here attStmt) as raw
    /// CBOR so its own reader can walk it.
    /// </summary>
    static Dictionary<string, object> ReadAttestation(string b64url, out CborReader stmt)
    {
        var r = new CborReader(Base64UrlEncoder.DecodeBytes(b64url), CborConformanceMode.Ctap2Canonical);
        var top = new Dictionary<string, object>();
        stmt = null;
        int n = r.ReadStartMap().Value;
        for (int i = 0; i < n; i++)
        {
            string k = r.ReadTextString();
            top[k] = k switch
            {
                "fmt" => r.ReadTextString(),
                "authData" => r.ReadByteString(),
                _ => r.ReadEncodedValue().ToArray()
            };
        }
        r.ReadEndMap();
        // Expects no trailing bytes and exactly these keys in this order, because canonical CBOR
        // sorts text keys by length first: fmt (3 characters) comes before attStmt (7) and
        // authData (8).
        Assert.Equal(0, r.BytesRemaining);
        Assert.Equal(new[] { "fmt", "attStmt", "authData" }, top.Keys);
        stmt = new CborReader((byte[])top["attStmt"], CborConformanceMode.Canonical);
        return top;
    }

    [Fact]
    public void FIDOCredentialCreateResponse_EncodesPackedAttestationAndCredentialId()
    {
        // Forty bytes with the values 5, 10, …, 200.
        byte[] credId = Enumerable.Range(1, 40).Select(i => (byte)(i * 5)).ToArray();
        byte[] authData = AuthData(credId), sig = { 0x30, 0x02, 0xAA, 0xBB };
        using var ec = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        byte[] cert = new CertificateRequest("CN=Attest", ec, HashAlgorithmName.SHA256)
            .CreateSelfSigned(DateTimeOffset.UtcNow, DateTimeOffset.UtcNow.AddDays(1)).RawData;

        var res = new FIDOCredentialCreateResponse("Y2xpZW50", "canary-1", Response(authData, sig, cert), "Key 1");

        Assert.Equal(("Key 1", "canary-1", "Y2xpZW50"), (res.Name, res.Canary, res.ClientDataJson));
        Assert.Equal(Base64UrlEncoder.Encode(credId), res.CredentialID);
        // 40 bytes take 54 base64url characters, and padded base64 would add "==", so this checks
        // that the id is unpadded.
        Assert.DoesNotContain('=', res.CredentialID);
        var top = ReadAttestation(res.AttestationObj, out var stmt);
        Assert.Equal("packed", top["fmt"]);
        Assert.Equal(authData, (byte[])top["authData"]);
        Assert.Equal(3, stmt.ReadStartMap());
        Assert.Equal("alg", stmt.ReadTextString()); Assert.Equal(-7, stmt.ReadInt32());
        Assert.Equal("sig", stmt.ReadTextString()); Assert.Equal(sig, stmt.ReadByteString());
        Assert.Equal("x5c", stmt.ReadTextString()); Assert.Equal(1, stmt.ReadStartArray());
        Assert.Equal(cert, stmt.ReadByteString());
    }

    [Fact]
    public void FIDOCredentialCreateResponse_NoCertificateNoCredential_WritesAlgAndSigOnly()
    {
        byte[] authData = AuthData(null);
        var res = new FIDOCredentialCreateResponse("e30", "c", Response(authData, new byte[] { 1, 2 }, null), "n");

        // Flags of 0x01 alone mean no attested credential data, so there is no id to report.
        Assert.Null(res.CredentialID);
        var top = ReadAttestation(res.AttestationObj, out var stmt);
        Assert.Equal(authData, (byte[])top["authData"]);
        Assert.Equal(2, stmt.ReadStartMap());
        Assert.Equal("alg", stmt.ReadTextString()); Assert.Equal(-7, stmt.ReadInt32());
        Assert.Equal("sig", stmt.ReadTextString()); Assert.Equal(new byte[] { 1, 2 }, stmt.ReadByteString());
        stmt.ReadEndMap();
    }
}
