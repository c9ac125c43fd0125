/*
 * Wraps reflection calls for working with a type loaded from an assembly file. It loads the type,
 * creates an instance, attaches or detaches events, reads or writes properties and public fields,
 * and calls instance or static methods by name. A typical order is GetDllType, then
 * GetInstantiate, then the member helpers on the returned object. Bad input, such as a null
 * object, an empty name or a missing member, shows a MessageBox and returns null, default or
 * nothing instead of throwing. Exceptions from the reflection work are rethrown as a plain
 * Exception holding only the original message, dropping the original type and stack trace.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static class CReflectionDllHelper
    {
        /// <summary>
        /// Loads the assembly with Assembly.LoadFrom and looks up the class by its
        /// namespace-qualified name. Assembly.GetType returns null rather than throwing when the
        /// name is not found, so callers must check the result.
        /// </summary>
        public static Type GetDllType(string strDllPath, string strFullSpaceClassName)
        {
            try
            {
                if (string.IsNullOrEmpty(strDllPath))
                {
                    MessageBox.Show("CReflectionDllHelp.GetDllType: AssemblyFile is null.");
                    return null;
                }
                Assembly assemblyDLL = Assembly.LoadFrom(strDllPath);
                return assemblyDLL.GetType(strFullSpaceClassName);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
        /// <summary>
        /// Activator.CreateInstance picks the constructor whose parameters match args; with no args
        /// the public parameterless constructor is used. A null type or no matching constructor
        /// surfaces as the rethrown Exception.
        /// </summary>
        public static object GetInstantiate(Type dllType, params object[] args)
        {
            try
            {
                return Activator.CreateInstance(dllType, args);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
        /// <summary>
        /// Looks up a public event by exact name on the instance's runtime type and subscribes
        /// handler. The delegate must match the event's handler type, or AddEventHandler throws.
        /// </summary>
        public static void AddEventHandler(object objInstance, string strEventHandlerName, Delegate handler)
        {
            try
            {
                if (objInstance == null)
                {
                    MessageBox.Show("CReflectionDllHelp.AddEventHandler: Object is null.");
                    return;
                }
                if (string.IsNullOrEmpty(strEventHandlerName))
                {
                    MessageBox.Show("CReflectionDllHelp.AddEventHandler: EventHandlerName is null.");
                    return;
                }
                EventInfo eventInfo = objInstance.GetType().GetEvent(strEventHandlerName);
                if (eventInfo == null)
                {
                    MessageBox.Show("CReflectionDllHelp.AddEventHandler: EventHandlerName is not exist.");
                    return;
                }
                eventInfo.AddEventHandler(objInstance, handler);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
        /// <summary>
        /// Mirror of AddEventHandler; handler must equal the delegate subscribed there for the
        /// removal to take effect.
        /// </summary>
        public static void RemoveEventHandler(object objInstance, string strEventHandlerName, Delegate handler)
        {
            try
            {
                if (objInstance == null)
                {
                    MessageBox.Show("CReflectionDllHelp.RemoveEventHandler: Object is null.");
                    return;
                }
                if (string.IsNullOrEmpty(strEventHandlerName))
                {
                    MessageBox.Show("CReflectionDllHelp.RemoveEventHandler: EventHandlerName is null.");
                    return;
                }
                EventInfo eventInfo = objInstance.GetType().GetEvent(strEventHandlerName);
                if (eventInfo == null)
                {
                    MessageBox.Show("CReflectionDllHelp.RemoveEventHandler: EventHandlerName is not exist.");
                    return;
                }
                eventInfo.RemoveEventHandler(objInstance, handler);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
        
        /// <summary>
        /// Reads a public property found by name on the runtime type. index supplies arguments for
        /// an indexed property and stays null for ordinary ones. A null return can mean bad input
        /// or a property whose value is null.
        /// </summary>
        public static object GetProperty(object objInstance, string strPropertyName, object[] index = null)
        {
            try
            {
                if (objInstance == null)
                {
                    MessageBox.Show("CReflectionDllHelp.GetProperty: Object is null.");
                    return null;
                }
                if (string.IsNullOrEmpty(strPropertyName))
                {
                    MessageBox.Show("CReflectionDllHelp.GetProperty: PropertyName is null.");
                    return null;
                }
                PropertyInfo propertyInfo = objInstance.GetType().GetProperty(strPropertyName);
                if (propertyInfo == null)
                {
                    MessageBox.Show("CReflectionDllHelp.GetProperty: " + strPropertyName + " is not exist.");
                    return null;
                }
                return propertyInfo.GetValue(objInstance, index);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
        /// <summary>
        /// Unlike the property helpers, this looks only at public instance fields, so static or
        /// non-public fields count as missing. objValue must be assignable to the field type, or
        /// SetValue throws.
        /// </summary>
        public static void SetField(object objInstance, string strFieldName, object objValue)
        {
            try
            {
                if (objInstance == null)
                {
                    MessageBox.Show("CReflectionDllHelp.SetField: Object is null.");
                    return;
                }
                if (string.IsNullOrEmpty(strFieldName))
                {
                    MessageBox.Show("CReflectionDllHelp.SetField: FieldName is null.");
                    return;
                }
                FieldInfo fieldInfo = objInstance.GetType().GetField(strFieldName, BindingFlags.Public | BindingFlags.Instance);
                if (fieldInfo == null)
                {
                    MessageBox.Show("CReflectionDllHelp.SetField: " + strFieldName + " is not exist.");
                    return;
                }
                fieldInfo.SetValue(objInstance, objValue);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
        /// <summary>
        /// Writes a public property found by name; a property without a setter makes SetValue
        /// throw, and that exception is rethrown.
        /// </summary>
        public static void SetProperty(object objInstance, string strPropertyName, object objValue, object[] index = null)
        {
            try
            {
                if (objInstance == null)
                {
                    MessageBox.Show("CReflectionDllHelp.SetProperty: Object is null.");
                    return;
                }
                if (string.IsNullOrEmpty(strPropertyName))
                {
                    MessageBox.Show("CReflectionDllHelp.SetProperty: PropertyName is null.");
                    return;
                }
                PropertyInfo propertyInfo = objInstance.GetType().GetProperty(strPropertyName);
                if (propertyInfo == null)
                {
                    MessageBox.Show("CReflectionDllHelp.SetProperty: " + strPropertyName + " is not exist.");
                    return;
                }
                propertyInfo.SetValue(objInstance, objValue, index);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
        /// <summary>
        /// The method is looked up on dllType, not on the instance's runtime type, so dllType
        /// should be that type or a base of it. GetMethod by name alone throws
        /// AmbiguousMatchException for overloaded names. objParams stays null for parameterless
        /// methods, and any return value is discarded.
        /// </summary>
        public static void CallVoidMethod(Type dllType, object objInstance, string strMethodName, object[] objParams = null)
        {
            try
            {
                if (objInstance == null)
                {
                    MessageBox.Show("CReflectionDllHelp.CallVoidMethod: Object is null.");
                    return;
                }
                if (string.IsNullOrEmpty(strMethodName))
                {
                    MessageBox.Show("CReflectionDllHelp.CallVoidMethod: MethodName is null.");
                    return;
                }
                MethodInfo methodInfo = dllType.GetMethod(strMethodName);
                if (methodInfo == null)
                {
                    MessageBox.Show("CReflectionDllHelp.CallVoidMethod: MethodName is not exist.");
                    return;
                }
                methodInfo.Invoke(objInstance, objParams);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
        /// <summary>
        /// Uses the same lookup as CallVoidMethod but returns the method's result, boxed for value
        /// types. A void method yields null, as do the input checks, so null alone does not signal
        /// failure.
        /// </summary>
        public static object CallReturnMethod(Type dllType, object objInstance, string strMethodName, object[] objParams = null)
        {
            object returnObj = null;
            try
            {
                if (objInstance == null)
                {
                    MessageBox.Show("CReflectionDllHelp.CallReturnMethod: Object is null.");
                    return null;
                }
                if (string.IsNullOrEmpty(strMethodName))
                {
                    MessageBox.Show("CReflectionDllHelp.CallReturnMethod: MethodName is null.");
                    return null;
                }
                MethodInfo methodInfo = dllType.GetMethod(strMethodName);
                if (methodInfo == null)
                {
                    MessageBox.Show("CReflectionDllHelp.CallReturnMethod: MethodName is not exist.");
                    return null;
                }
                returnObj = methodInfo.Invoke(objInstance, objParams);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
            return returnObj;
        }
        /// <summary>
        /// Invokes a static method with a null target; an instance method found under this name
        /// fails with a TargetException, which is rethrown as Exception.
        /// </summary>
        public static void StaticCallVoidMethod(Type dllType, string strMethodName, object[] objParams = null)
        {
            try
            {
                if (string.IsNullOrEmpty(strMethodName))
                {
                    MessageBox.Show("CReflectionDllHelp.StaticCallVoidMethod: MethodName is null.");
                    return;
                }
                MethodInfo methodInfo = dllType.GetMethod(strMethodName);
                if (methodInfo == null)
                {
                    MessageBox.Show("CReflectionDllHelp.StaticCallVoidMethod: MethodName is not exist.");
                    return;
                }
                methodInfo.Invoke(null, objParams);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
        /// <summary>
        /// Casts the static method's boxed result to T. A type mismatch, or a null result when T is
        /// a value type, throws and is rethrown. Input problems return default(T), e.g. 0 for int.
        /// </summary>
        public static T StaticCallResMethod<T>(Type dllType, string strMethodName, object[] objParams = null)
        {
            T res = default(T);
            try
            {
                if (string.IsNullOrEmpty(strMethodName))
                {
                    MessageBox.Show("CReflectionDllHelp.StaticCallResMethod: MethodName is null.");
                    return default(T);
                }
                MethodInfo methodInfo = dllType.GetMethod(strMethodName);
                if (methodInfo == null)
                {
                    MessageBox.Show("CReflectionDllHelp.StaticCallResMethod: MethodName is not exist.");
                    return default(T);
                }
                res = (T)methodInfo.Invoke(null, objParams);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
            return res;
        }
    }
}
