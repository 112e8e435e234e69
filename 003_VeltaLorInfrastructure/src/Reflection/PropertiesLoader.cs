namespace VeltaLor.Infrastructure.Reflection
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;

    public static class PropertiesLoader
    {
        public static void TransferProperties(object source, object destination)
        {
            Type destinationType = destination.GetType();

            // We will go through all the Destination Properties, and if exist in the source.
            // We will only set the destination property value if it is explicitly set.
            // On the client side optional properties normally are implemented by type: +
            // +   [Bool]Specified.

            PropertyInfo[] destinationTypeProps = destinationType.GetProperties();

            Type sourceType = source.GetType();

            foreach (PropertyInfo destinationProp in destinationTypeProps)
            {
                PropertyInfo sourceProp = sourceType.GetProperty(destinationProp.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

                if (sourceProp != null && sourceProp.PropertyType == destinationProp.PropertyType)
                {
                    try
                    {
                        object val = sourceProp.GetValue(source, null);

                        if (val != null) // How we know it's explicitly set?
                        {
                            destinationProp.SetValue(destination, val, null);

                            // All done above, mark it as specified. (If exists and it's a bool).
                            string nameWithSpecifiedKeyword = destinationProp.Name + "Specified";
                            PropertyInfo specifiedProperty = destinationType.GetProperty(nameWithSpecifiedKeyword);

                            if (specifiedProperty != null)
                            {
                                specifiedProperty.SetValue(destination, true, null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        InfrastructureFacade.Instance.HandleException(ex);
                    }
                }
            } // The outermost foreach
        } // Method TransferProperties(..)

        public static void TransferPropertiesGraph(object source, object destination)
        {
            TransferPropertiesGraph(new Stack(), source, destination);
        }

        private static void TransferPropertiesGraph(Stack callStack, object source, object destination)
        {
            if (source == null)
            {
                destination = null;
                return;
            }

            if (source.GetType() != destination.GetType())
            {
                return;
            }

            Type destinationType = destination.GetType();

            // We will go through all the Destination Properties, and if exist in the source.
            // We will only set the destination property value if it is explicitly set.
            // On the client side optional properties normally are implemented by type: +
            // +   [Bool]Specified.

            PropertyInfo[] destinationTypeProps = destinationType.GetProperties();

            Type sourceType = source.GetType();

            // For some strange reason, maybe the end of the graph, in some cases, there is no property (ie. string).
            // So i considered 3 conditions 
            // 1) If there is no property
            // 2) If it is System.String
            // 3) If the object was visited already (exist on the callstack)
            // Then we transfered the property at the destination no matter what (ExpirationDateTime was always null in the Graph version

            if (destinationTypeProps.Length == 0 || destinationType == typeof(string))
            {
                destination = source;
                return;
            }

            if (callStack.Contains(source))
            {
                destination = source;
                return;
            }

            foreach (PropertyInfo destinationProp in destinationTypeProps)
            {
                if (destinationProp.CanWrite == true)
                {
                    PropertyInfo sourceProp = sourceType.GetProperty(destinationProp.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

                    if (sourceProp != null && sourceProp.PropertyType == destinationProp.PropertyType)
                    {
                        try
                        {
                            object sourcePropValue = null;

                            try
                            {
                                // This is the case ie Person.Name = "", where name class of type string
                                // This case caused exception on RifApproval.Payments
                                sourcePropValue = sourceProp.GetValue(source, null);
                            }
                            catch
                            {
                            }

                            object destinationPropValue = null;

                            try
                            {
                                destinationPropValue = destinationProp.GetValue(destination, null);
                            }
                            catch
                            {
                            }

                            if (sourcePropValue is IList && destinationPropValue is IList)
                            {
                                IList sourceList = sourcePropValue as IList;
                                IList destinationList = destinationPropValue as IList;

                                foreach (object item in sourceList)
                                {
                                    if (destinationList.Contains(item))
                                    {
                                        int itemIndex = destinationList.IndexOf(item);

                                        if (destinationList.Count > itemIndex)
                                        {
                                            object destinationItem = destinationList[itemIndex];
                                            Stack newCallStack = new Stack(callStack);
                                            newCallStack.Push(source);
                                            newCallStack.Push(sourceList);
                                            TransferPropertiesGraph(newCallStack, item, destinationItem);
                                        }
                                    }
                                    else
                                    {
                                        destinationList.Add(item);
                                    }
                                }
                            }
                            else if (sourcePropValue != null && (sourcePropValue.GetType().GetProperties().Length == 0 || sourcePropValue is string || sourcePropValue == source || callStack.Contains(sourcePropValue)))
                            {
                                destinationProp.SetValue(destination, sourcePropValue, null);
                            }
                            else
                            {
                                Stack callStacki = new Stack(callStack);
                                callStacki.Push(source);
                                TransferPropertiesGraph(callStacki, sourcePropValue, destinationPropValue);
                            }
                        }
                        catch (Exception exception)
                        {
                            InfrastructureFacade.Instance.HandleException(exception);
                        }
                    }
                }
            }  // The outermost foreach
        } // Method TransferProperties(..)
    }

    internal class Sample
    {
        private BindingList<string> _binding = new BindingList<string>();
        public BindingList<string> Binding { get { return _binding; } set { _binding = value; } }

        private System.Collections.ObjectModel.ObservableCollection<string> _observable = new System.Collections.ObjectModel.ObservableCollection<string>();
        public System.Collections.ObjectModel.ObservableCollection<string> Observable { get { return _observable; } set { _observable = value; } }
    }
}
