using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an entry of the text table in the Text beside it (Text_Info).
/// </summary>
public class PredmetInfo : MonoBehaviour {

    public void looktext(int index)
    {
        GetComponent<Text>().text = Leng_select._langQestTextInfo[index];
    }
}
