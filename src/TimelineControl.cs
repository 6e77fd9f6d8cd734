/*
 * Handles message 522 itself and passes every other message to the base control. The wheel delta's
 * sign picks the direction, and a flag bit in WParam chooses horizontal scrolling by 10 or
 * vertical scrolling by 1.
 */
using Janus.Windows.TimeLine;
using System.Windows.Forms;

public class TimelineControl : TimeLine
{
    protected override void WndProc(ref Message m)
    {
        if (m.Msg==522)//wm_mousewheel
        {
            bool h =( ((m.WParam.ToInt64()) & 0x0004)!=0);
            // The high 16 bits of WParam, read as a signed short, give the delta. A zero delta
            // takes the else branches and scrolls right or down.
            short wheelpress = (short)(m.WParam.ToInt64() >> 16);
            if (h)
            {
                if (wheelpress > 0)
                    ScrollLeft(10);
                else 
                    ScrollRight(10);
            }
            else
            {
                if (wheelpress > 0)
                    ScrollUp(1);
                else 
                    ScrollDown(1);
            }
        }
        else
        {
            base.WndProc(ref m);
        }
    }
}
