using System.Windows.Forms;

/// <summary>
/// This class allows other threads access to GUI elements.
/// </summary>

public class InvokeMethodCaller
{
    public InvokeMethodCaller()
    { }

    /// <summary>
    /// These delegate types are private to the class and match the call shape of
    /// InvokeControlMethodCall.
    /// </summary>
    delegate void MethodCaller<ControlType>(ControlType control, string methodName, params object[] parameters) where ControlType : Control;
    delegate void SetPropertyValueCallback<ControlType, PropertyType>(ControlType control, string propertyName, PropertyType value) where ControlType : Control;
}
