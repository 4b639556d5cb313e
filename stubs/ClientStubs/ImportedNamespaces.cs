// Stand-in for the outside libraries' namespaces that the client's `using`s name but use nothing from.
// A namespace with no types is not visible across assemblies, so this file is compiled into the client
// project itself (linked from its .csproj) and is excluded from ClientStubs' own build.
namespace SSHManWeb.Shared.Models.Enums { }
namespace SSHCertificatesClientSide.Models { }
namespace SSHCertificatesClientSide.Core.Processor.Services { }
namespace CyretroCore.Core.Abstraction { }
namespace CyretroCore.Core.Models { }
namespace CyretroCore.Core.Processor.Models { }
namespace CyretroCore.Core.Processor.Services { }
namespace CyretroCore.Core.Storage.Models.Base { }
