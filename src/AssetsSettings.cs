/// <summary>
/// Static bundle and scene names to load, plus a loaded-once flag.
/// </summary>
public static class AssetsSettings {
    public static bool OneDownload;

    public static string NameScene = "loading";
    public static string AssetName = "test3";
}
