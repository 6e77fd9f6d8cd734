/*
 * Translates between DotNetBar TaskDialog types and this program's message types. MapDialogResult
 * converts a dialog result into a MessageResult, one to one for the standard buttons.
 * MapDialogButtons folds a MessageButtons flag set into a single eTaskDialogButton flag set.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;

public static class ResultMapper
{
    /// <summary>
    /// TaskDialogの戻り値を MessageResult に変換する。
    /// </summary>
    /// <param name="result">TaskDialogの戻り値</param>
    /// <param name="customResult">カスタムボタンが押された時の戻り値</param>
    /// <param name="fallback">解釈できない時の戻り値</param>
    /// <returns></returns>
    public static MessageResult MapDialogResult(eTaskDialogResult result, MessageResult customResult = MessageResult.Cancel, MessageResult fallback = MessageResult.None)
    {
        switch (result)
        {
            case eTaskDialogResult.Ok:
                return MessageResult.Ok;

            case eTaskDialogResult.Yes:
                return MessageResult.Yes;

            case eTaskDialogResult.No:
                return MessageResult.No;

            case eTaskDialogResult.Cancel:
                return MessageResult.Cancel;

            case eTaskDialogResult.Close:
                return MessageResult.Close;

            case eTaskDialogResult.None:
                return MessageResult.None;

            // Only the first custom button is recognized, and its result is whatever the caller
            // supplies, Cancel by default.
            case eTaskDialogResult.Custom1:
                return customResult;

            // Any other value returns fallback, which is None unless the caller gives another
            // result.
            default:
                return fallback;
        }
    }

    /// <summary>
    /// MessageButtons の指定から TaskDialog のボタン集合を作る。
    /// </summary>
    /// <param name="buttons">ボタンの指定</param>
    /// <param name="tryAgainButton">再試行ボタンの代わりに使うボタン</param>
    /// <param name="continueButton">続行ボタンの代わりに使うボタン</param>
    /// <param name="otherButton">その他のボタンの代わりに使うボタン</param>
    /// <param name="customButton">カスタムボタンの代わりに使うボタン</param>
    /// <returns></returns>
    public static eTaskDialogButton MapDialogButtons(MessageButtons buttons, eTaskDialogButton tryAgainButton = eTaskDialogButton.Cancel, eTaskDialogButton continueButton = eTaskDialogButton.Ok, eTaskDialogButton otherButton = eTaskDialogButton.Ok, eTaskDialogButton customButton = eTaskDialogButton.Ok)
    {
        // Starts with no buttons and ORs in one TaskDialog button for each set flag, so an empty
        // MessageButtons yields 0, and flags that map to the same button merge into one.
        eTaskDialogButton r = 0;
        if ((buttons & MessageButtons.OkButtn) != 0)
        {
            r |= eTaskDialogButton.Ok;
        }
        if ((buttons & MessageButtons.YesButtn) != 0)
        {
            r |= eTaskDialogButton.Yes;
        }
        if ((buttons & MessageButtons.NoButtn) != 0)
        {
            r |= eTaskDialogButton.No;
        }
        if ((buttons & MessageButtons.CnclButt) != 0)
        {
            r |= eTaskDialogButton.Cancel;
        }
        if ((buttons & MessageButtons.CloseBtn) != 0)
        {
            r |= eTaskDialogButton.Close;
        }
        // These flags have no direct TaskDialog button and map to caller-chosen substitutes. With
        // the defaults, retry becomes Cancel, and continue, other and custom become Ok, so OkButtn
        // plus ContButt gives just Ok.
        if ((buttons & MessageButtons.TryagBtn) != 0)
        {
            r |= tryAgainButton;
        }
        if ((buttons & MessageButtons.ContButt) != 0)
        {
            r |= continueButton;
        }
        if ((buttons & MessageButtons.CantBeBt) != 0)
        {
            r |= otherButton;
        }
        if ((buttons & MessageButtons.CustomBB) != 0)
        {
            r |= customButton;
        }
        return r;
    }
}
