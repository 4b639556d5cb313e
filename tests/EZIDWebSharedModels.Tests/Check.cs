using SSHManWeb.Shared.Models;

namespace EZIDWebSharedModels.Tests;

static class Check
{
    // null expected = the call must succeed; otherwise it must fail with a message containing it
    public static void Result(string expected, APIResultModel r)
    {
        Assert.True(expected == null ? r.Success : !r.Success, r.Message);
        if (expected != null) { Assert.Contains(expected, r.Message); }
    }
}
