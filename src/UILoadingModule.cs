/*
 * Prepares game assets before play and shows progress on a fill bar. On first launch, when there
 * is no successfiles.txt marker in persistent data, CheckLoaclData copies each file listed in the
 * bundled files.txt from StreamingAssets into persistent data and then writes the marker. Both
 * paths then start CheckUpdateHotData and the network check queding. CheckUpdateHotData downloads
 * the server's files.txt and either finishes at once, when it matches the saved copy, or downloads
 * each listed file that is missing or has a different MD5. Manifest lines have the form
 * name|md5|size. The progress methods set filValue, which Update draws each frame until
 * isOverUpdateAB turns true.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;


// * 思路：
// * 会先去检查本地是否为第一次启动，是： 把StreamingAssets里面的资源复写到【应用程序路径】
// * 检测之后：
// *	去比对服务器的files.txt——没有这个文件就下载，有则比对MD5  一致则跳过，不一致直接下载覆盖
// *	更新完后
// *    启动游戏

public class UILoadingModule : BaseUI
{
    private Image FillImage;
    private Text BarLabel;
    private RectTransform loadingPoint;
    /// <summary>
    /// Reset to false whenever a check starts, and set true only 0.3 s after InitResourseConfig is
    /// dispatched; while it is false, Update keeps redrawing the bar.
    /// </summary>
    public bool isOverUpdateAB = false;
    private float loopTime;

    void Awake()
    {
        FillImage = DisplayUtil.GetChildComponent<Image>(gameObject, "FillImage");
        BarLabel = DisplayUtil.GetChildComponent<Text>(gameObject, "BarLabel");
        loadingPoint = DisplayUtil.GetChildComponent<RectTransform>(gameObject, "loadingPoint");
    }

    void OnEnable()
    {
        // Places the panel on the Scene layer each time it is shown.
        Singleton<UIManager>.Instance.LayerChange(this.gameObject, EnumLayer.Scene);
    }
    protected override void SetUI(params object[] uiParams)
    {
        // Any parameters are ignored; showing the panel always starts the full check chain.
        StartUpdateData();

    }

    void Update()
    {
        if (!isOverUpdateAB)
        {
            DrawAnimation();
        }


    }



    private bool isFirst = true;
    /// <summary>
    /// Entry point of the check chain; the label change and coroutine start are queued through Loom
    /// so that they run on the main thread.
    /// </summary>
    public void StartUpdateData()
    {
        isOverUpdateAB = false;
        //第一步
        Loom.QueueOnMainThread(() =>
        {
            BarLabel.text = "正在载入游戏!";
            StartCoroutine(CheckLoaclData());
        });
    }
    /// <summary>
    /// 第一步，从本地执行载入资源 并且判断是否是第一次
    /// </summary>
    /// <returns></returns>
    public IEnumerator CheckLoaclData()
    {
        string downloadPath = Application.persistentDataPath;
        // The empty marker file records that the bundled assets were copied once; it is created
        // only when the trailing manifest entry is reached.
        string successfilesPath = Application.persistentDataPath + "/successfiles.txt";
        if (System.IO.File.Exists(successfilesPath))
        {
            // Started by name so that StopCoroutine("CheckUpdateHotData") in the retry logic can
            // stop it; Unity stops coroutines by string only when they were started by string.
            StartCoroutine("CheckUpdateHotData");
            StartCoroutine("queding");
        }
        else
        {
            // The bundled manifest is read through WWW, because on Android StreamingAssets is
            // reachable only as a URL.
            string _url = ResourceUtil.GetWWWStreamingAssetsPath() + "files.txt";
            LogUtil.debug("-------------local2" + _url);
            WWW www = new WWW(_url);
            LogUtil.debug("-------------local22"+_url);
            yield return www;
            if (www.error != null)
            {
                LogUtil.debug("-------------local3" + www.error);
                // Local read errors use mode 0, which only updates the label; no retry is
                // scheduled.
                DownloadErrorFunc(www.error, 0);
            }
            else
            {
                LogUtil.debug("-------------local4" + downloadPath);
                if (!System.IO.Directory.Exists(downloadPath))
                {
                    LogUtil.debug("----------------local5" + downloadPath);
                    System.IO.Directory.CreateDirectory(downloadPath);
                }
                LogUtil.debug("----------------zm13：" + downloadPath + "/files.txt");
                // The bundled manifest becomes the local files.txt, so CheckUpdateHotData later
                // compares the server manifest against it.
                System.IO.File.WriteAllBytes(downloadPath + "/files.txt", www.bytes);
                LogUtil.debug("~~~~~~~~~~main_2:对比文件的下载完成：写入本地目录中");
                string filesText = www.text;
                // Appending a newline when one is missing guarantees the split ends with an empty
                // entry, and that last entry is where completion is detected. Example:
                // "a|x|1\nb|y|2" becomes three entries, the last one empty.
                string[] lines = (filesText.EndsWith("\n") ? filesText : filesText + "\n").Split('\n');

                LogUtil.error("lines.Length:" + lines.Length);
                for (int i = 0; i < lines.Length; i++)
                {
                    if (string.IsNullOrEmpty(lines[i]))
                    {
                        ShowCopyRate(i, lines.Length);
                        // True only on the trailing empty entry, which ends the copy phase: the
                        // marker is written, then the hot update and network check start.
                        if (i == lines.Length - 1)
                        {
                            LogUtil.error("拷贝完成");
                            yield return new WaitForEndOfFrame();
                            LogUtil.debug("本地复制完成！");
                            System.IO.File.Create(successfilesPath).Close();
                            StartCoroutine("CheckUpdateHotData");
                            StartCoroutine("queding");
                        }
                    }
                    else
                    {
                        string[] kv = lines[i].Split('|');
                        string fileName = kv[0];
                        string localFile = (downloadPath + "/" + fileName).Trim();
                        // Entries whose path resolves outside persistent data, for example through
                        // "..", are skipped.
                        if (!IsInsideFolder(downloadPath, localFile) || !IsInsideFolder(Application.persistentDataPath, System.IO.Path.Combine(Application.persistentDataPath, fileName)))
                        {
                            continue;
                        }
                        // A missing file is copied from StreamingAssets without any hash check.
                        if (!System.IO.File.Exists(localFile))
                        {
                            LogUtil.debug(("~~~~~~~~~~main_3:目录不存在 开始下载 文件名：" + fileName));
                            string dir = System.IO.Path.GetDirectoryName(localFile);
                            System.IO.Directory.CreateDirectory(dir);
                            {
                              

                                string InSaName = fileName;
                                // InPdpName is null here, so the destination name always equals
                                // the source name.
                                string InPdpName = null;

                                if (string.IsNullOrEmpty(InPdpName))
                                {
                                    // 外部使用的重载
                                    InPdpName = InSaName;
                                }

                                string _streamingAssetsPath = System.IO.Path.Combine(ResourceUtil.GetStreamingAssetsPath(), InSaName);
                          
                                string _persistentDataPath = System.IO.Path.Combine(Application.persistentDataPath, InPdpName);
                                WWW _www = new WWW(_streamingAssetsPath);
                                yield return _www;

                                // A failed copy is only logged; the loop goes on to the next
                                // entry.
                                if (!string.IsNullOrEmpty(_www.error))
                                {
                                    Debug.Log("www.error:" + _www.error);
                                }
                                else
                                {
                                    if (System.IO.File.Exists(_persistentDataPath))
                                    {
                                        System.IO.File.Delete(_persistentDataPath);
                                    }
                                    FileStream fs = System.IO.File.Create(_persistentDataPath);

                                    fs.Write(_www.bytes, 0, _www.bytes.Length);
                                    fs.Flush();
                                    fs.Close();
                                    
                                    // Progress advances only after a file is actually written.
                                    ShowCopyRate(i, lines.Length);
                                    if (i == lines.Length - 1)
                                    {
                                        //当全部下载完成

                                        LogUtil.error("拷贝完成");
                                        LogUtil.debug("本地复制完成！");
                                        System.IO.File.Create(successfilesPath).Close();
                                        StartCoroutine("CheckUpdateHotData");
                                        StartCoroutine("queding");

                                    }
                                }
                                _www.Dispose();
                            }
           
                        }
                        else
                        {
                            // The file exists, so it is copied again only when its MD5 differs
                            // from the manifest's second field.
                            string InSaName = fileName;
                            string InPdpName = null;

                            if (string.IsNullOrEmpty(InPdpName))
                            {
                                // 外部使用的重载
                                InPdpName = InSaName;
                            }

                            string _streamingAssetsPath = System.IO.Path.Combine(ResourceUtil.GetStreamingAssetsPath(), InSaName);

                            string _persistentDataPath = System.IO.Path.Combine(Application.persistentDataPath, InPdpName);
                            string md5 = kv[1];
                            string localMd5 = getFileMd5(_persistentDataPath);
                            // A matching hash skips the entry without updating progress.
                            if (md5 == localMd5)
                            {
                                continue;
                            }
                            else
                            {
                                WWW _www = new WWW(_streamingAssetsPath);
                                yield return _www;

                                if (!string.IsNullOrEmpty(_www.error))
                                {
                                    Debug.Log("www.error:" + _www.error);
                                }
                                else
                                {
                                    if (System.IO.File.Exists(_persistentDataPath))
                                    {
                                        System.IO.File.Delete(_persistentDataPath);
                                    }
                                    FileStream fs = System.IO.File.Create(_persistentDataPath);

                                    fs.Write(_www.bytes, 0, _www.bytes.Length);
                                    fs.Flush();
                                    fs.Close();
                                 
                                    ShowCopyRate(i, lines.Length);

                                    if (i == lines.Length - 1)
                                    {
                                        //当全部下载完成

                                        LogUtil.error("拷贝完成");
                                        LogUtil.debug("本地复制完成！");
                                        System.IO.File.Create(successfilesPath).Close();

                                        StartCoroutine("CheckUpdateHotData");
                                        StartCoroutine("queding");

                                    }
                                }
                                _www.Dispose();
                            }
                         
                        }
                    }
                }
            }
        }


    }

    private void ShowCopyRate(int i, int Length)
    {
        // Turns the entry index into a percentage, cuts it to one decimal by slicing the string,
        // and stores it in filValue for DrawAnimation. Example: i=2, Length=8 gives 37.5, shown as
        // "37.5%" with filValue 0.375; 1/3 gives "33.3"; 100 has no dot and is used whole.
        double temD = ((double)(i + 1) / (Length) * 100);
        string temStr = temD.ToString();
        int index = temStr.IndexOf(".");
        string dis = string.Empty;
        if (index == -1)
        {
            dis = temStr;
        }
        else
        {
            dis = temStr.Substring(0, index + 2);
        }
        filValue = float.Parse(dis) / 100;
        BarLabel.text = "正在解压资源..." + dis + "%";
        UnityEngine.Debug.Log("i:" + i);
    }

    private void ShowRate(int i, int Length, long allHotAsset = 0, long loadAsset = 0)
    {
        // Shows bytes loaded against the total in megabytes with two decimals. It does not change
        // filValue, so the bar stays where the copy phase left it. Example: 1,048,576 of 5,242,880
        // bytes reads 1.00M/5.00M.
        float loadM = loadAsset / 1024f / 1024f;
        float allM = allHotAsset / 1024f / 1024f;
        BarLabel.text = "正在下载资源..." + loadM.ToString("f2") + "M/" + allM.ToString("f2") + "M";
        // With under 0.1 MB remaining, including 0 of 0 when nothing needs downloading, the label
        // switches to the config message.
        if (allM - loadM < 0.1f)
        {
            BarLabel.text = "正在加载配置...";
        }
        UnityEngine.Debug.Log("i:" + i);
    }

    /// <summary>
    /// 检查服务器更新 主函数
    /// </summary>
    /// <returns></returns>
    public IEnumerator CheckUpdateHotData()
    {
        isOverUpdateAB = false;
        // Cancels any pending retry so only this run is active; the retry timer restarts this
        // coroutine by name.
        CancelInvoke("StopStartUpdateHotData");
        LogUtil.debug(("~~~~~~~~~~main_1:进入对比文件的下载的协成"));
        string downloadPath = string.Empty;
        // Android and iOS keep assets in persistent data; other platforms update StreamingAssets
        // in place.
        if (Application.platform == RuntimePlatform.Android)
        {
            downloadPath = Application.persistentDataPath;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            downloadPath = Application.persistentDataPath;
        }
        else
        {
            downloadPath = Application.streamingAssetsPath;
        }
        LogUtil.debug("-------------zm7");
        // File names are appended directly to GameContext.baseAssetURL, so a base ending in
        // "/res/" gives ".../res/files.txt".
        string _url = GameContext.baseAssetURL + "files.txt";
        LogUtil.debug("-------------zm8"+_url);
        WWW www = new WWW(_url);
        yield return www;
        if (www.error != null)
        {
            LogUtil.debug("-------------zm9" + www.error);
            // Network errors use mode 1, which schedules a retry after 3 s and every 3 s after
            // that.
            DownloadErrorFunc(www.error);
        }
        else
        {
            LogUtil.debug("-------------zm10" + downloadPath);
            if (!System.IO.Directory.Exists(downloadPath))
            {
                LogUtil.debug("-------------zm11" + downloadPath);
                System.IO.Directory.CreateDirectory(downloadPath);
            }
            #region 判断是否下载过最新files.txt若files.txt没有问题则不需要再次更新
            string filesSuccess = downloadPath + "/files.txt";

            // Fast path: the server manifest is written to config/files.txt and its MD5 is
            // compared with the saved files.txt. Equal hashes mean nothing changed, so the run
            // finishes without scanning any entries.
            if (File.Exists(filesSuccess))
            {
                FileStream fsDesV = System.IO.File.Create(downloadPath + "/config/files.txt");

                fsDesV.Write(www.bytes, 0, www.bytes.Length);
                fsDesV.Flush();
                fsDesV.Close();
                string serfilesMd5 = getFileMd5(downloadPath + "/config/files.txt");
                string myfilesMd5 = getFileMd5(filesSuccess);
                if (serfilesMd5 == myfilesMd5)
                {
                    ShowRate(1, 2, 0, 0);
                    CancelInvoke("StopStartUpdateHotData");
                    Debug.Log("更新完成，可以开始游戏了！");
                    Dispatcher.dispatchEvent(EventName.InitResourseConfig);
                    www.Dispose();
                    yield return new WaitForSeconds(0.3f);
                    // isOverUpdateAB becomes true only 0.3 s after the event is dispatched, which
                    // stops Update from redrawing the bar.
                    isOverUpdateAB = true;
                    yield break;
                }
            }
            #endregion
            Debug.Log("----------------zm12" + downloadPath);
            Debug.Log("----------------zm13：" + downloadPath + "/files.txt");

            // The server manifest bytes are kept and written as the local files.txt only when the
            // run reaches its last entry, so an interrupted run compares again the next time.
            byte[] filesBytes = www.bytes;
            Debug.Log("----------------zm14");
            LogUtil.debug("~~~~~~~~~~main_2:对比文件的下载完成：写入本地目录中");
            string filesText = www.text;
            string[] lines = (filesText.EndsWith("\n") ? filesText : filesText + "\n").Split('\n');
            // A pre-pass totals the bytes that will be downloaded, so ShowRate can show the total
            // from the start.
            long allHotAsset = checkUpdatecapaCity(lines, downloadPath);

            long loadAsset = 0;

            Debug.Log("lines.Length:" + lines.Length);
            for (int i = 0; i < lines.Length; i++)
            {
                if (string.IsNullOrEmpty(lines[i]))
                {
                    UnityEngine.Debug.Log("line==null:i:" + i);
                    ShowRate(i, lines.Length, allHotAsset, loadAsset);
                    // The trailing empty entry marks completion: the new manifest is saved, the
                    // retry timer is cancelled and resource config is announced.
                    if (i == lines.Length - 1)
                    {
                       
                            FileStream fsDes = System.IO.File.Create(downloadPath + "/files.txt");
                            fsDes.Write(filesBytes, 0, filesBytes.Length);
                            fsDes.Flush();
                            fsDes.Close();

                        CancelInvoke("StopStartUpdateHotData");
                        Debug.Log("更新完成，可以开始游戏了！");
                        LogUtil.debug("~~~~~~~~~~main_8:资源全部下载完 ");

                        Dispatcher.dispatchEvent(EventName.InitResourseConfig);
                        www.Dispose();
                        yield return new WaitForSeconds(0.3f);
                        isOverUpdateAB = true;
                        yield break;
                    }
                }
                else
                {
                    string[] kv = lines[i].Split('|');
                    string fileName = kv[0];
                    string localFile = (downloadPath + "/" + fileName).Trim();
                    // Paths that resolve outside the download folder are skipped.
                    if (!IsInsideFolder(downloadPath, localFile))
                    {
                        continue;
                    }
                    if (!System.IO.File.Exists(localFile))
                    {
                        LogUtil.debug("~~~~~~~~~~main_3:目录不存在 开始下载 文件名：" + fileName);
                        // The third field is the size in bytes; it is added to loadAsset before
                        // the request, so the label counts the file once its download finishes.
                        loadAsset += Int32.Parse(kv[2]);
                        string dir = System.IO.Path.GetDirectoryName(localFile);
                        System.IO.Directory.CreateDirectory(dir);

                        string temUrl = GameContext.baseAssetURL + fileName;
                        LogUtil.debug(("~~~~~~~~~~main_33:文件下载路径：" + temUrl));
                        // The previous request is disposed before the variable is reused for the
                        // next file.
                        www.Dispose();
                        www = new WWW(temUrl);
                        yield return www;

                        if (www.error != null)
                        {
                            DownloadErrorFunc(www.error);
                            // On failure the loop is left and the coroutine ends; the retry
                            // started by DownloadErrorFunc reruns it, and files already written
                            // then pass the MD5 check.
                            break;
                        }
                        else
                        {
                            System.IO.File.WriteAllBytes(localFile, www.bytes);
                            LogUtil.debug("~~~~~~~~~~main_4:该文件下载完成 写入本地 文件名：" + fileName);

                            ShowRate(i, lines.Length, allHotAsset, loadAsset);
                            if (i == lines.Length - 1)
                            {
                             
                                    FileStream fsDes = System.IO.File.Create(downloadPath + "/files.txt");
                                    fsDes.Write(filesBytes, 0, filesBytes.Length);
                                    fsDes.Flush();
                                    fsDes.Close();

                                CancelInvoke("StopStartUpdateHotData");
                                Debug.Log("更新完成，可以开始游戏了！");
                                LogUtil.debug("更新完成，可以开始游戏了！");

                                Dispatcher.dispatchEvent(EventName.InitResourseConfig);

                                www.Dispose();
                                yield return new WaitForSeconds(0.3f);
                                isOverUpdateAB = true;
                                yield break;
                            }
                        }
                    }
                    else
                    {
                        // An existing file is replaced only on an MD5 mismatch. It is deleted
                        // before the download, so a failed download leaves it missing and the next
                        // run treats it as new.
                        string md5 = kv[1];
                        string localMd5 = getFileMd5(localFile);

                        if (md5 == localMd5)
                        {
                            continue;
                        }

                        loadAsset += Int32.Parse(kv[2]);
                        File.Delete(localFile);

                        string temUrl = GameContext.baseAssetURL + fileName;
                        www.Dispose();
                        www = new WWW(temUrl);
                        LogUtil.debug(("~~~~~~~~~~main_34:文件存在下载路径：" + temUrl));
                        yield return www;

                        if (www.error != null)
                        {
                            DownloadErrorFunc(www.error);
                            break;
                        }
                        else
                        {
                            System.IO.File.WriteAllBytes(localFile, www.bytes);
                            LogUtil.debug(("~~~~~~~~~~main_7:该文件MD5值不一样下载完成 写入本地 文件名：" + fileName));
                            ShowRate(i, lines.Length, allHotAsset, loadAsset);
                            if (i == lines.Length - 1)
                            {
                                  
                                    FileStream fsDes = System.IO.File.Create(downloadPath + "/files.txt");
                                    fsDes.Write(filesBytes, 0, filesBytes.Length);
                                    fsDes.Flush();
                                    fsDes.Close();

                                Debug.Log("更新完成，可以开始游戏了！");
                                CancelInvoke("StopStartUpdateHotData");
                                LogUtil.debug("更新完成，可以开始游戏了！");
                                Dispatcher.dispatchEvent(EventName.InitResourseConfig);
                                www.Dispose();
                                yield return new WaitForSeconds(0.3f);
                                isOverUpdateAB = true;
                                yield break;
                            }
                        }
                    }
                }
            }
        }
    }

    private float filValue;
    private void DrawAnimation()
    {
        // Moves the point along the bar's edge, centred on zero. Example: preferredWidth 400 and
        // filValue 0.375 give x = 150 - 200 = -50; it runs from -200 at 0 to +200 at 1.
        FillImage.fillAmount = filValue;
        float x = ((int)(FillImage.preferredWidth * filValue)) - (FillImage.preferredWidth / 2);
        loadingPoint.localPosition = new Vector3(x, 0, 0);
    }

    private static bool IsInsideFolder(string baseDir, string path)
    {
        // Resolves both paths and checks that the target starts with the base plus a trailing
        // separator. A sibling such as /data/app2 is therefore not inside /data/app, and "../"
        // escapes are rejected; the base folder itself does not count as inside.
        string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path.Trim());
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// Returns the file's MD5 as 32 lowercase hex characters, the form compared with == against the
    /// manifest's md5 field, so the manifest has to use lowercase too.
    /// </summary>
    private static string getFileMd5(string filePath)
    {
        // FileMode.Open needs the file to exist; every caller checks File.Exists first.
        FileStream getFileStream = new FileStream(filePath, FileMode.Open);
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] hash = md5.ComputeHash(getFileStream);
        getFileStream.Close();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("x2"));
        }
        return sb.ToString();
    }

    private void DownloadErrorFunc(string errorStr, int localOrNet = 1)
    {
        // Mode 1 covers server downloads and mode 0 covers reading bundled files.
        if(localOrNet == 1)
        {
            // The result of CommonTool.GetInterChect() picks the message; both branches rerun
            // CheckUpdateHotData after 3 s and every 3 s until a run cancels the invoke.
            if(CommonTool.GetInterChect())
            {
                LogUtil.debug(("~~~~~~~~~~main:有网下载资源错误：" + errorStr));
                BarLabel.text = ("下载资源错误");
                CancelInvoke("StopStartUpdateHotData");
                InvokeRepeating("StopStartUpdateHotData", 3, 3);
            }
            else
            {
                // This branch also stops the current run by name before the retry is scheduled.
                StopCoroutine("CheckUpdateHotData");
                Debug.Log("当前没有");
                BarLabel.text = "当前没有网络!";
                CancelInvoke("StopStartUpdateHotData");
                InvokeRepeating("StopStartUpdateHotData", 3, 3);
            }
           

        }else if(localOrNet == 0)
        {
            LogUtil.debug(("~~~~~~~~~~main:有网下载资源错误：" + errorStr));
            BarLabel.text = ("下载资源错误");
        }
      
    }


    /// <summary>
    /// 停止开始下载 更改直接对比文件
    /// </summary>
    private void StopStartUpdateHotData()
    {
        Debug.Log("-----------------------DownloadRep");
        // Called by the retry timer and restarts the update from scratch; the new run cancels the
        // timer on entry, so another retry happens only if a later error schedules one.
        StopCoroutine("CheckUpdateHotData");
        StartCoroutine("CheckUpdateHotData");
    }
	/// <summary>
	/// 检测是否有网 如果没有网 就弹出提示
	/// </summary>
	public IEnumerator queding(){
	


        // Waits 0.5 s, then, if the device reports no network, shows a popup whose callback
        // queding2 starts this check again; with a network it ends silently.
        yield return new WaitForSeconds(0.5f);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {//无网络
            GameController.popwin.ShowProgram1("当前网络不可用，请检查手机设置是否打开WIFI或移动网络!", queding2);//第一步
        }
	}

    public void queding2()
    {
        StartCoroutine(queding());
    }

    /// <summary>
    /// 加载中检查 版本更新
    /// </summary>
    /// <returns></returns>
    public long checkUpdatecapaCity(string[] AllAssetInfos, string downloadPath)
    {
        //版本检查

        long needDowansetcapacity = 0;
        // Stops at the first empty entry, the trailing one after the split, and counts the size of
        // each entry that is missing locally or has a different MD5. Example: a missing
        // 2,000,000-byte file and a matching 3,000,000-byte file return 2,000,000.
        for (int i = 0; i < AllAssetInfos.Length; i++)
        {
            if (string.IsNullOrEmpty(AllAssetInfos[i]))
            {
                break;
            }
            string[] kv = AllAssetInfos[i].Split('|');
            string fileName = kv[0];
            string localFile = (downloadPath + "/" + fileName).Trim();
            if (!IsInsideFolder(downloadPath, localFile))
            {
                continue;
            }
            if (!System.IO.File.Exists(localFile))
            {
                needDowansetcapacity += long.Parse(kv[2]);
            }
            else
            {
                string md5 = kv[1];
                string localMd5 = getFileMd5(localFile);

                if (md5 != localMd5)
                {
                    needDowansetcapacity += long.Parse(kv[2]);
                }
            }
        }
        // Integer division logs whole megabytes, so anything under 1 MB logs as 0M.
        LogUtil.debug("本次更新的包体大小" + (needDowansetcapacity / 1024 / 1024) + "M");
        return needDowansetcapacity;
    }
}
