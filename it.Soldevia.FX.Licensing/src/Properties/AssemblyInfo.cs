using System.Runtime.InteropServices;

[assembly: Guid("8efb8a7c-60cf-48f6-b929-37546e0fb4c6")]
