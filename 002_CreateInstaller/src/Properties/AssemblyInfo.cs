using System.Runtime.InteropServices;

// The product id: the registry key of the installed program and its CB.Id product info. The SDK
// generates the other assembly attributes.
[assembly: Guid("2e305698-cac6-48e3-ab89-8bad4b8f45d4")]
