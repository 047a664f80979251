/*
 * Gives its base class a one-element assembly list, holding the assembly that defines ProjectInfo,
 * built anew on each read of the property.
 */
using System.Reflection;

namespace Mouse
{
	internal sealed class DeserializationBinder : DeserializationBinderAbstract
	{
		protected override Assembly[] Assemblies 
        { 
		    get
		    { 
                return new Assembly[] {
                                    typeof(ProjectInfo).Assembly
                                };
            }
		}
	}
}
