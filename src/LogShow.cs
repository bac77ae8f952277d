/*
 * Shows a message: ShowText opens the LogShow window through WindowManager, then writes the string
 * into its child Text.
 */
using UnityEngine;

public class LogShow : BaseWnd
{
    private UnityEngine.UI.Text _text;

    public static void ShowText(string text)
    {
        var wnd = Singleton<WindowManager>.instance.Open<LogShow>();
        wnd.InitMessage(text);
    }

    private void InitMessage(string text)
    {
        _text = _transform.Find("Text").GetComponent<UnityEngine.UI.Text>();
        _text.text = text;
    }
}
