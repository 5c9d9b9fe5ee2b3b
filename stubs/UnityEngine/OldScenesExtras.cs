// Engine members the older scenes and the plug-in demos call (Vector2.Normalize, cached asset-bundle
// downloads). No run reaches the network: a cached download ends at once with the WWW error.
namespace UnityEngine
{
    public partial struct Vector2
    {
        /// <summary>Makes this vector length 1 (zero when too short), as normalized does.</summary>
        public void Normalize() { this = normalized; }
    }

    public partial class WWW
    {
        /// <summary>A cached download of an asset bundle; offline it ends with the error.</summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        /// <summary>No bundle arrives offline.</summary>
        public AssetBundle assetBundle => null;
    }

    public partial class AssetBundle : Object
    {
        public T[] LoadAllAssets<T>() where T : Object => new T[0];
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
