/*
 * Abstract contract that maps type identifier strings to Types and Types back to identifiers.
 */
using System;

namespace Unity.Core.IO.ScriptSerialization
{
    abstract public class JavaScriptTypeResolver
    {
        public abstract Type ResolveType(string id);
        public abstract string ResolveTypeId(Type type);
    }
}
