// Stand-in for Mono.Android: Java.Interop.TypeManager as the bindings' type registrations (AmazonFlingBinding's __TypeRegistrations) call it.
using System;
using System.Linq;

namespace Java.Interop
{
    public static class TypeManager
    {
        /// <summary>Peers are made as the type the managed caller asks for (see JniRuntime), so package lookups are not consulted.</summary>
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
        }

        /// <summary>The .NET type name mapped to a JNI class name in entries "java/Name:.NET.Name"; null when absent.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            return mappings.FirstOrDefault(m => m.StartsWith(javaType + ":", StringComparison.Ordinal))?.Substring(javaType.Length + 1);
        }
    }
}
