namespace PosCommons.UI
{
    using DevExpress.XtraEditors;
    using System;
    using System.Media;

    /// <summary>
    /// A button that plays a short click sound before its Click.
    /// </summary>
    public class SoundButton : SimpleButton
    {
        protected override void OnClick(EventArgs e)
        {
            SystemSounds.Beep.Play();
            base.OnClick(e);
        }
    }
}
