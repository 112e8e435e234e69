/*
 * Merges the WCF settings of a module's own configuration file into the application's
 * configuration file, so the module's service clients can be created from the main config.
 * Extensions, endpoint behaviors, basic HTTP and custom bindings, and client endpoints are copied
 * in that order. Any entry the main file already has by name is kept. The main file is then saved
 * and its sections refreshed. A section that cannot be read normally is read again through a
 * mapped configuration, with an assembly-resolve handler pointing at the module's assembly.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.ServiceModel.Configuration;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Utilities
{
    public class ServiceConfigurations
    {
        /// <summary>
        /// Shared between GetCustomConfig and ConfigResolveEventHandler; holds the assembly loaded
        /// for the current read.
        /// </summary>
        private static Assembly _configurationDefiningAssembly;
        /// <summary>
        /// Loads the defining assembly, then opens the file as a mapped exe configuration while the
        /// resolve handler is attached, so section and element types from that assembly resolve.
        /// Returns null when the section is missing or of another type.
        /// </summary>
        protected static T GetCustomConfig<T>(string configDefiningAssemblyPath, string configFilePath, string sectionName) where T : ConfigurationSection
        {
            AppDomain.CurrentDomain.AssemblyResolve += ConfigResolveEventHandler;
            try
            {
                _configurationDefiningAssembly = Assembly.LoadFrom(configDefiningAssemblyPath);

                var configMap = new ExeConfigurationFileMap
                {
                    ExeConfigFilename = configFilePath
                };

                return ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None).GetSection(sectionName) as T;
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= ConfigResolveEventHandler;
            }
        }

        /// <summary>
        /// Answers every failed assembly resolve with the loaded assembly, whatever name was
        /// requested.
        /// </summary>
        protected static Assembly ConfigResolveEventHandler(object sender, ResolveEventArgs args)
        {
            return _configurationDefiningAssembly;
        }

        /// <summary>
        /// The main file is found from the application base and name. OpenExeConfiguration appends
        /// .config to the path it is given, so serviceConfigFilePath is the module's path without
        /// that suffix, and the fallback reads add it explicitly. If either file has no
        /// system.serviceModel group, nothing is merged.
        /// </summary>
        public static void AppendServicesUrls(string serviceConfigFilePath)
        {
            Configuration mainConfig = ConfigurationManager.OpenExeConfiguration(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + AppDomain.CurrentDomain.SetupInformation.ApplicationName);
            Configuration serviceConfig = ConfigurationManager.OpenExeConfiguration(serviceConfigFilePath);
            ServiceModelSectionGroup mainServiceModelGroup = ServiceModelSectionGroup.GetSectionGroup(mainConfig);
            ServiceModelSectionGroup serviceServiceModelGroup = ServiceModelSectionGroup.GetSectionGroup(serviceConfig);

            if (mainServiceModelGroup != null && serviceServiceModelGroup != null)
            {
                try
                {
                    // load config sections from custom config files in case of a WPF application and save them into the main applications config
                    ExtensionsSection extensionsSection;
                    // On a ConfigurationException the same section is read again through
                    // GetCustomConfig, with the module entry assembly as the resolve target; the
                    // same pattern repeats for each section below.
                    try
                    {
                        extensionsSection = serviceServiceModelGroup.Extensions;
                    }
                    catch (ConfigurationException)
                    {
                        extensionsSection = GetCustomConfig<ExtensionsSection>(InfrastructureFacade.Instance.GetModuleEntryDllPath(),
                                                                               serviceConfigFilePath + ".config",
                                                                               "system.serviceModel/extensions");
                    }

                    // Only names missing from the main file are added, so on a duplicate the main
                    // file's entry is kept; e.g. an extension "x" present in both files stays as
                    // the main file defines it.
                    foreach (ExtensionElement ee in extensionsSection.BehaviorExtensions)
                    {
                        if (!mainServiceModelGroup.Extensions.BehaviorExtensions.ContainsKey(ee.Name))
                        {
                            mainServiceModelGroup.Extensions.BehaviorExtensions.Remove(ee);
                            mainServiceModelGroup.Extensions.BehaviorExtensions.Add(ee);
                        }
                    }

                    // behaviours
                    BehaviorsSection behaviorSection;
                    try
                    {
                        behaviorSection = serviceServiceModelGroup.Behaviors;
                    }
                    catch (ConfigurationException)
                    {
                        behaviorSection = GetCustomConfig<BehaviorsSection>(InfrastructureFacade.Instance.GetModuleEntryDllPath(),
                                                                            serviceConfigFilePath + ".config",
                                                                            "system.serviceModel/behaviors");
                    }

                    // Endpoint behaviors are merged after extensions, so a copied behavior that
                    // uses a custom extension finds it already listed in the main file.
                    foreach (EndpointBehaviorElement be in behaviorSection.EndpointBehaviors)
                    {
                        if (!mainServiceModelGroup.Behaviors.EndpointBehaviors.ContainsKey(be.Name))
                        {
                            mainServiceModelGroup.Behaviors.EndpointBehaviors.Remove(be);
                            mainServiceModelGroup.Behaviors.EndpointBehaviors.Add(be);
                        }
                    }

                    // bindings
                    BindingsSection bindingSection;
                    try
                    {
                        bindingSection = serviceServiceModelGroup.Bindings;
                    }
                    catch (ConfigurationException)
                    {
                        bindingSection = GetCustomConfig<BindingsSection>(InfrastructureFacade.Instance.GetModuleEntryDllPath(),
                                                                          serviceConfigFilePath + ".config",
                                                                          "system.serviceModel/bindings");
                    }

                    // Only basic HTTP and custom bindings are copied; other binding kinds in the
                    // module file are not merged.
                    foreach (BasicHttpBindingElement be in bindingSection.BasicHttpBinding.Bindings)
                    {
                        if (!mainServiceModelGroup.Bindings.BasicHttpBinding.Bindings.ContainsKey(be.Name))
                        {
                            mainServiceModelGroup.Bindings.BasicHttpBinding.Bindings.Remove(be);
                            mainServiceModelGroup.Bindings.BasicHttpBinding.Bindings.Add(be);
                        }
                    }

                    foreach (CustomBindingElement ce in bindingSection.CustomBinding.Bindings)
                    {
                        if (!mainServiceModelGroup.Bindings.CustomBinding.Bindings.ContainsKey(ce.Name))
                        {
                            mainServiceModelGroup.Bindings.CustomBinding.Bindings.Remove(ce);
                            mainServiceModelGroup.Bindings.CustomBinding.Bindings.Add(ce);
                        }
                    }

                    ClientSection clientSection;
                    try
                    {
                        clientSection = serviceServiceModelGroup.Client;
                    }
                    catch (ConfigurationException)
                    {
                        clientSection = GetCustomConfig<ClientSection>(InfrastructureFacade.Instance.GetModuleEntryDllPath(),
                                                                       serviceConfigFilePath + ".config",
                                                                       "system.serviceModel/client");
                    }

                    // Client endpoints are matched by name alone, so an endpoint with the same
                    // name in the main file keeps its address and binding.
                    foreach (ChannelEndpointElement ce in clientSection.Endpoints)
                    {
                        if (!mainServiceModelGroup.Client.Endpoints.ContainsKey(ce.Name))
                        {
                            mainServiceModelGroup.Client.Endpoints.Remove(ce);
                            mainServiceModelGroup.Client.Endpoints.Add(ce);
                        }
                    }

                    // Only modified sections are written. Refreshing the four sections makes the
                    // next ConfigurationManager read, such as WCF creating a client from config,
                    // load them from the saved file instead of the cached copy.
                    mainConfig.Save(ConfigurationSaveMode.Modified, false);
                    ConfigurationManager.RefreshSection("system.serviceModel/behaviors");
                    ConfigurationManager.RefreshSection("system.serviceModel/bindings");
                    ConfigurationManager.RefreshSection("system.serviceModel/client");
                    ConfigurationManager.RefreshSection("system.serviceModel/extensions");
                }
                catch (Exception ex)
                {
                    // Any failure while reading or merging is reported and swallowed; if it
                    // happens before Save, the main file is left unchanged.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }
    }
}
