/*
 * Loads Unity assets by a path relative to a resources root, trying the built-in Resources folder
 * first and then an AssetBundle file under the persistent data folder, optionally returning an
 * instantiated copy.
 */
using System;
using System.IO;
using UnityEngine;

//资源管理器
public class AssetsManager : SingerObject<AssetsManager> {

    /// <summary>
    /// 加载资源
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path">加载的路径/resources/之后的路径,不带后缀名，name为包括全路径的名称</param>
    /// <param name="getClone">是否获取一个副本</param>
    /// <returns></returns>
    public T Load<T>(string path, bool getClone = false) where T : UnityEngine.Object
    {

        T res = Resources.Load<T>(path);

        if (res==null)
        {

            // Only reached when Resources has no asset of type T at this path.
            res = LoadAb<T>(path);
        }


        if (res == null)
        {
            return null;
        }
        if (getClone)
        {

         // Instantiating gives the caller its own copy instead of the shared loaded asset.
         return   GameObject.Instantiate(res) as T;

        }

        return res;


    }

    //手动垃圾回收资源
    public void GC()
    {
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 加载AB包
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <returns></returns>
    T LoadAb<T>(string path) where T:UnityEngine.Object
    {
        // For example, path "Bowns/bown3" opens the bundle file at persistentDataPath +
        // "/resources/Bowns/bown3".
        AssetBundle ab=  AssetBundle.LoadFromFile(string.Format("{0}/resources/{1}", Application.persistentDataPath, path));
        if (ab!=null)
        {
            // The asset name inside the bundle is the last path segment ("bown3"), and unloading
            // with false frees the bundle while keeping the asset just loaded usable.
            T asset = ab.LoadAsset<T>(Path.GetFileName(path));
            ab.Unload(false);
            return asset;
        }

        return null;



    }


}
