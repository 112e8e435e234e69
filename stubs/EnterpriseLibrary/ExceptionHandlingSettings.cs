/*
 * Stand-in for Microsoft.Practices.EnterpriseLibrary exception handling, written for this project:
 * reads the policies from the application's configuration file. The section is declared as
 *   <section name="exceptionHandling"
 *            type="Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration.ExceptionHandlingSettings, Microsoft.Practices.EnterpriseLibrary" />
 * and written as
 *   <exceptionHandling>
 *     <exceptionPolicies>
 *       <add name="Shell Exception Policy">
 *         <exceptionTypes>
 *           <add name="All" type="System.Exception, mscorlib" postHandlingAction="None">
 *             <exceptionHandlers>
 *               <add name="Log" type="Some.Handler, Some.Assembly" anyOtherSetting="..." />
 *             </exceptionHandlers>
 *           </add>
 *         </exceptionTypes>
 *       </add>
 *     </exceptionPolicies>
 *   </exceptionHandling>
 * A handler class says by [ConfigurationElementType(typeof(CustomHandlerData))] that it is built
 * from its element's attributes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    public class ExceptionHandlingSettings : IConfigurationSectionHandler
    {
        public const string SectionName = "exceptionHandling";

        private readonly Dictionary<string, ExceptionPolicyData> _policies = new Dictionary<string, ExceptionPolicyData>();

        public object Create(object parent, object configContext, XmlNode section)
        {
            var settings = new ExceptionHandlingSettings();
            foreach (XmlElement policyElement in Adds(section, "exceptionPolicies"))
            {
                var policy = new ExceptionPolicyData();
                foreach (XmlElement typeElement in Adds(policyElement, "exceptionTypes"))
                {
                    string action = typeElement.GetAttribute("postHandlingAction");
                    var entry = new ExceptionTypeData
                    {
                        ExceptionType = LoadType(typeElement),
                        PostHandlingAction = action.Length == 0
                            ? PostHandlingAction.NotifyRethrow
                            : (PostHandlingAction)Enum.Parse(typeof(PostHandlingAction), action, true)
                    };
                    foreach (XmlElement handlerElement in Adds(typeElement, "exceptionHandlers"))
                        entry.Handlers.Add(CreateHandler(handlerElement));
                    policy.Entries.Add(entry);
                }
                settings._policies[policyElement.GetAttribute("name")] = policy;
            }
            return settings;
        }

        internal static ExceptionPolicyData GetPolicy(string policyName)
        {
            var settings = ConfigurationManager.GetSection(SectionName) as ExceptionHandlingSettings;
            if (settings == null)
                throw new ConfigurationErrorsException("The configuration file has no " + SectionName + " section.");
            ExceptionPolicyData policy;
            if (!settings._policies.TryGetValue(policyName ?? string.Empty, out policy))
                throw new ConfigurationErrorsException("The " + SectionName + " section has no policy named '" + policyName + "'.");
            return policy;
        }

        private static IEnumerable<XmlElement> Adds(XmlNode parent, string collectionName)
        {
            XmlNode collection = parent.SelectSingleNode(collectionName);
            return collection == null
                ? Enumerable.Empty<XmlElement>()
                : collection.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "add");
        }

        private static Type LoadType(XmlElement element)
        {
            return Type.GetType(element.GetAttribute("type"), true);
        }

        private static IExceptionHandler CreateHandler(XmlElement element)
        {
            Type handlerType = LoadType(element);
            var elementType = handlerType.GetCustomAttribute<ConfigurationElementTypeAttribute>();
            if (elementType == null || elementType.ConfigurationType != typeof(CustomHandlerData))
                throw new ConfigurationErrorsException(handlerType + " is not marked [ConfigurationElementType(typeof(CustomHandlerData))].");

            var data = new CustomHandlerData { Name = element.GetAttribute("name"), Type = handlerType };
            foreach (XmlAttribute attribute in element.Attributes)
                if (attribute.Name != "name" && attribute.Name != "type")
                    data.Attributes[attribute.Name] = attribute.Value;
            return data.CreateHandler();
        }
    }

    /// <summary>A custom handler's element: its name, its class and its other attributes.</summary>
    public class CustomHandlerData
    {
        private readonly NameValueCollection _attributes = new NameValueCollection();

        internal string Name { get; set; }
        internal Type Type { get; set; }

        internal NameValueCollection Attributes
        {
            get { return _attributes; }
        }

        /// <summary>Builds the handler through its constructor taking the attributes.</summary>
        internal IExceptionHandler CreateHandler()
        {
            return (IExceptionHandler)Activator.CreateInstance(Type, Attributes);
        }
    }

    internal sealed class ExceptionPolicyData
    {
        public readonly List<ExceptionTypeData> Entries = new List<ExceptionTypeData>();

        public ExceptionTypeData FindEntry(Type exceptionType)
        {
            return Entries.FirstOrDefault(e => e.ExceptionType == exceptionType);
        }
    }

    internal sealed class ExceptionTypeData
    {
        public readonly List<IExceptionHandler> Handlers = new List<IExceptionHandler>();
        public Type ExceptionType;
        public PostHandlingAction PostHandlingAction;
    }
}
