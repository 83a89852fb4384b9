/*
 * Downloads a ranking text file and feeds it to a recycling scroll list. Start runs loadPatch and
 * splits the body into lines stored as ranks. RefillCells then sizes the list to that count and
 * redraws it from the first cell.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Networking;
using System.Text;

public class RankManage : MonoBehaviour {
    public string[] ranks;
    public LoopScrollRect scrollPlane;
    /// <summary>
    /// The host the rank file is fetched from, with no scheme.
    /// </summary>
    public string host = "192.168.0.6";

    /// <summary>
    /// Builds the URL as host/fn. On an HTTP or network error it only logs, and callback is never
    /// called, so ranks stays unset.
    /// </summary>
    public IEnumerator loadPatch(string fn, System.Action<string> callback)
    {
        using UnityWebRequest request = UnityWebRequest.Get(string.Format("{0}/{1}", host, fn));
        yield return request.SendWebRequest();
        if (request.isHttpError || request.isNetworkError)
        {
            Debug.Log(request.error);
            yield break;
        }
        byte[] results = request.downloadHandler.data;
        callback(Encoding.UTF8.GetString(results));
    }
	// Use this for initialization
	void Start () {
        StartCoroutine(loadPatch("newSanguoRank.txt",new System.Action<string>((string content) => 
        {
            // Splitting on '\n' alone leaves any '\r' at the end of each line, and a trailing
            // newline adds an empty last entry.
            ranks = content.Split(new char[] { '\n' });
            RefillCells();
        })));
	}
    public void RefillCells()
    {
        scrollPlane.totalCount = ranks.Length;
        scrollPlane.RefillCells(0, false);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
