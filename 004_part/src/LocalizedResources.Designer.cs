[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class LocalizedResources
{
    private static global::System.Resources.ResourceManager resourceManager;
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal LocalizedResources()
    {
    }

    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceManager, null))
        {
            global::System.Resources.ResourceManager manager = new global::System.Resources.ResourceManager(ResourceKeys.Decode(-980471113), typeof(LocalizedResources).Assembly);
            resourceManager = manager;
        }
        return resourceManager;
    }

    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    internal static void SetResourceCulture(global::System.Globalization.CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static string GetLocalizedString1()
    {
        return GetResourceManager().GetString(ResourceKeys.Decode(-980471203), resourceCulture);
    }

    internal static string GetLocalizedString2()
    {
        return GetResourceManager().GetString(ResourceKeys.Decode(-980471176), resourceCulture);
    }

    internal static string GetLocalizedString3()
    {
        return GetResourceManager().GetString(ResourceKeys.Decode(-980471278), resourceCulture);
    }

    internal static string GetLocalizedString4()
    {
        return GetResourceManager().GetString(ResourceKeys.Decode(-980471289), resourceCulture);
    }

    internal static string GetLocalizedString5()
    {
        return GetResourceManager().GetString(ResourceKeys.Decode(-980471240), resourceCulture);
    }

    internal static global::System.Drawing.Bitmap GetLocalizedImage1()
    {
        object obj = GetResourceManager().GetObject(ResourceKeys.Decode(-980471255), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetLocalizedImage2()
    {
        object obj = GetResourceManager().GetObject(ResourceKeys.Decode(-980470828), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
}
