/*
 * Limits BinaryFormatter deserialization to SaveData: each named type is resolved against the
 * running assembly instead of the assembly name stored in the file, so saves keep loading after
 * the assembly version changes; any other type throws.
 */
using System;

using System.Runtime.Serialization;
using System.Reflection;
using System.Security.Permissions;

public sealed class VersionDeserializationBinder : SerializationBinder 
{
	public override Type BindToType( string assemblyName, string typeName )
	{
		if ( !String.IsNullOrEmpty( assemblyName ) && !String.IsNullOrEmpty( typeName ) )
		{
			assemblyName = Assembly.GetExecutingAssembly().FullName;

            // The following line of code returns the type.
            Type typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

			if (typeToDeserialize != typeof(SaveData))
			{
				throw new SerializationException("Unexpected type in save file: " + typeName);
			}

			return typeToDeserialize;
		}

		// With an empty assembly or type name, returning null leaves type resolution to the
		// formatter's default.
		return null;
	}
}
