/*
 * Wraps the NGUI UILabel on the same GameObject. It finds the label lazily and exposes its size
 * and text, with null checks on the text path only.
 */
using UnityEngine;

namespace PrinoTor.Obnonex.MJ.UI
{
    /// <summary>
    /// UI Label。
    /// </summary>
    [AddComponentMenu("MJ/UIWidget/MJUILabel")]
    public class MJUILabel : MJUIWidget
    {
        private UILabel mLabel;

        public UILabel label
        {
            get
            {
                // Searches again on every access until a label is found, so a label added later is
                // picked up. Until then, every access logs an error.
                if (mLabel == null)
                {
                    mLabel = GetComponent<UILabel>();
                }
                if (mLabel == null)
                {
                    Debug.LogError("UILabel Can't Find ! ");
                }
                return mLabel;
            }
        }

        /// <summary>
        /// height and width read label without a null check, so they throw NullReferenceException
        /// when no UILabel is present.
        /// </summary>
        public int height
        {
            get
            {
                return label.height;
            }
        }
        public int width
        {
            get
            {
                return label.width;
            }
        }

        public string Text
        {
            get
            {
                if (label != null)
                {
                    return label.text;
                }
                // Returns an empty string rather than null when no label exists. The setter
                // silently drops the value in that case.
                return string.Empty;
            }
            set
            {
                if (label != null)
                {
                    label.text = value;
                }
            }
        }
    }
}
