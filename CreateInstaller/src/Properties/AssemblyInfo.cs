using System.Runtime.InteropServices;

// The product id (CI_Build's WinCreateInstaller ApplicationId): the registry key of the installed
// program and its CB.Id product info. The SDK generates the other assembly attributes.
[assembly: Guid("ae43f3f1-0a37-4cbe-bd30-40f0db243411")]
