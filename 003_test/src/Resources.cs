[System.Diagnostics.DebuggerNonUserCode()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class Resources
{
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
    internal Resources()
    {
    }

    internal static global::System.Resources.ResourceManager Manager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYLEVOStudio.Resources.RelieveLauncherLanguages", typeof(Resources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static global::System.Globalization.CultureInfo Culture()
    {
        return resourceCulture;
    }

    internal static void Culture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }

    internal static global::System.Drawing.Bitmap LoadImage()
    {
        object obj = Manager().GetObject("noThumb", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
}
