namespace WorkspaceAddin.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("WorkspaceAddin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap check
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("check", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap error
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("error", resourceCulture); }
        }

        internal static global::System.Drawing.Icon errorIcon
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("errorIcon", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap warning
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("warning", resourceCulture); }
        }
    }
}
