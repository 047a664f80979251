using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;

namespace Mouse
{
    /// <summary>
    /// Maps type names written by other builds of the listed assemblies onto the loaded ones. Types
    /// outside an allow-list are refused.
    /// </summary>
    public abstract class DeserializationBinderAbstract: SerializationBinder
    {
        Dictionary<string, Assembly> m_dictAssemblies;
        Regex m_regexAssembliesReplacer;

        /// <summary>
        /// Assemblies is read here, before a derived constructor body runs, so it must not depend
        /// on state set there. It must be non-empty, or Remove throws. Names must be unique, or Add
        /// throws.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public DeserializationBinderAbstract()
        {
            // Build a dictionary that contains information about the assemblies and their names.
            m_dictAssemblies = new Dictionary<string, Assembly>();
            StringBuilder oStrBuilder = new StringBuilder();
            foreach (Assembly oAssembly in this.Assemblies)
            {
                // '- Add assembly to the dictionary
                m_dictAssemblies.Add(oAssembly.GetName().Name, oAssembly);
                // '- Append assembly name to the string builder
                oStrBuilder.Append('|');
                oStrBuilder.Append(oAssembly.GetName().Name);
            }
            oStrBuilder.Remove(0, 1);
            // Dots are escaped so that "Mouse.Core" matches only literally.
            oStrBuilder.Replace(".", @"\.");

            // RegEx to extract assemblies, so that they can be replaced.
            m_regexAssembliesReplacer = new Regex(
                string.Format(@"(?<assembly>{0}),.*?PublicKeyToken=(null|.{1})",
                              oStrBuilder.ToString(), "{16}"), RegexOptions.ExplicitCapture);
        }

        protected abstract Assembly[] Assemblies
        {
            get;
        }

        // Proxy for string assembly comparism.
        private string MatchEvaluatorAssemblies(Match match)
        {
            if (match.Groups["assembly"].Success &&
                m_dictAssemblies.ContainsKey(match.Groups["assembly"].Value))
            {
                return m_dictAssemblies[match.Groups["assembly"].Value].FullName;
            }
            else
            {
                return match.Value;
            }
        }

        // Override This binder, in order to offer "old" versions
        // of our assemblies the types they saved.
        public override Type BindToType(string assemblyName, string typeName)
        {
            // "Normalize" type and assembly name.
            MatchEvaluator evaluator = new MatchEvaluator(this.MatchEvaluatorAssemblies);
            // Type names are rewritten too, because generic names embed assembly-qualified
            // arguments, as in List`1[[X, Mouse, Version=..., PublicKeyToken=null]].
            string sTypeName = m_regexAssembliesReplacer.Replace(typeName, evaluator);
            string sAssemblyName = m_regexAssembliesReplacer.Replace(assemblyName, evaluator);

            // Get assembly name without attributes etc.
            AssemblyName oAssemblyName = new AssemblyName(assemblyName);

            // if available, use our "other" assemblies.
            Assembly assembly;
            if (m_dictAssemblies.ContainsKey(oAssemblyName.Name))
            {
                assembly = m_dictAssemblies[oAssemblyName.Name];
            }
            else
            {
                assembly = Assembly.Load(sAssemblyName);
            }

            // Return type with complete name.
            Type returnType;
            if (assembly != null)
            {
                returnType = assembly.GetType(sTypeName);
            }
            else
            {
                returnType = Type.GetType(String.Format("{0}, {1}", sTypeName, sAssemblyName));
            }

            // If type could not be found, fall back on the current executing assembly
            if (returnType == null)
            {
                string mouseAssemblyName = "Mouse";
                if (m_dictAssemblies.ContainsKey(mouseAssemblyName))
                {
                    assembly = m_dictAssemblies[mouseAssemblyName];
                }

                if (assembly != null)
                {
                    returnType = assembly.GetType(sTypeName);
                }
                else
                {
                    returnType = Type.GetType(String.Format("{0}, {1}", sTypeName, mouseAssemblyName));
                }
            }

            // Only the types our files hold: a file naming any other type is refused, since loading it could run its code.
            if (returnType == null || !IsAllowedType(returnType))
            {
                throw new SerializationException(String.Format("Type '{0}' from '{1}' is not allowed in this file.", typeName, assemblyName));
            }

            return returnType;
        }

        // Our assemblies' types and the framework types they hold: simple values, List<T> and Hashtable.
        private bool IsAllowedType(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowedType(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowedType(argument))
                    {
                        return false;
                    }
                }
                type = type.GetGenericTypeDefinition();
            }
            return m_dictAssemblies.ContainsValue(type.Assembly) || type.IsPrimitive || type == typeof(string) ||
                   type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(List<>) || type == typeof(Hashtable);
        }
    }
}
