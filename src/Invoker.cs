using System;
using System.Windows.Forms;

/// <summary>
/// This class contains methods that provide IU Thread Safe access.
/// For more detail see the VSTA-Help-Topic:  "How to: Make Calls Thread-Safe with Windows Forms"
/// </summary>
public class Invoker
{
    /// <summary>
    /// This method can be used to call a Method-Call Thread-Safe.
    /// </summary>
    /// <typeparam name="ControlType">The type of the control</typeparam>
    /// <param name="control">The control to call</param>
    /// <param name="methodName">The name of the method to call</param>
    /// <param name="parameters">The parameters for the method</param>
    public static void InvokeControlMethodCall<ControlType>(ControlType control, String methodName, params object[] parameters) where ControlType : Control
    {
        // Calls from any thread end up running the member on the control's own thread, either
        // directly or by re-entering this method there.
        try
        {
            if (control.InvokeRequired)
            {
                MethodCaller<ControlType> dlg = new MethodCaller<ControlType>(Invoker.InvokeControlMethodCall<ControlType>);
                // The parameters array is wrapped as one element so the re-entered call receives
                // it unchanged rather than spread out. Invoke blocks until the UI thread has
                // finished the call.
                control.Invoke(dlg, new Object[] { control, methodName, parameters });
                
            }
            else
            {
                // On the owning thread InvokeRequired is false, so the re-entered call lands here.
                // GetMethod by name sees only public methods, and an overloaded name raises
                // AmbiguousMatchException.
                control.GetType().GetMethod(methodName).Invoke(control, parameters);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// This method can be used to set a Property Value Thread-Safe.
    /// </summary>
    /// <typeparam name="ControlType">  control type </typeparam>
    /// <typeparam name="PropertyType"> property type </typeparam>
    /// <param name="control">        the control </param>
    /// <param name="propertyName">  the name of the property </param>
    /// <param name="value">         the new property value </param>
    public static void SetPropertyThreadSafe<ControlType, PropertyType>(ControlType control, String propertyName, PropertyType value) where ControlType : Control
    {
        try
        {
            if (control.InvokeRequired)
            {
                // The delegate points back at this same method, so the property is set only on the
                // owning thread.
                SetPropertyValueCallback<ControlType, PropertyType> dlg = new SetPropertyValueCallback<ControlType, PropertyType>(Invoker.SetPropertyThreadSafe<ControlType,PropertyType>);
                control.Invoke(dlg, new Object[] { control, propertyName, value });
            }
            else
            {
                // The null index argument means the property is not an indexer. Only public
                // properties are found.
                control.GetType().GetProperty(propertyName).SetValue(control, value, null);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    
    /// **********************************************************
    /// Declaring Custom Types
    /// **********************************************************
    #region custom-types
    delegate void MethodCaller<ControlType>(ControlType control, String methodName, params object[] parameters)
        where ControlType : Control;

    delegate void SetPropertyValueCallback<ControlType, PropertyType>(ControlType control, String propertyName, PropertyType value)
        where ControlType:Control;
    #endregion custom-types
}
