/*
 * Maps Types to assembly-qualified names and back through Type.GetType.
 */
using System;

namespace Unity.Core.IO.ScriptSerialization
{
    internal class SimpleTypeResolver : JavaScriptTypeResolver
    {
        public override Type ResolveType(string id)
        {
            // Type.GetType returns null when the name cannot be resolved.
            return Type.GetType(id);
        }

        public override string ResolveTypeId(Type type)
        {
            return type.AssemblyQualifiedName;
        }
    }
}
