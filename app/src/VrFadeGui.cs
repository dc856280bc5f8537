/*
 * Drives a fade overlay GUI on the Fade segment, with opacity set by a static, shared list of
 * keyed requests. On each late update and on open, the highest AlphaRate among the keys becomes
 * the alpha of the view's ColorScale. With no keys, the last computed alpha stays. Outside 3D VR
 * mode, an open overlay asks to close itself and empties the list. It also sets the immediate-fade
 * flag, so the open and close handlers switch the play state directly.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using via.navigation;
using via.physics;
using app;

namespace app
{
    public class VrFadeGui : MenuBase
    {
        public class KeyData
        {
            public string Key;
            public float AlphaRate;

            public KeyData(String key)
            {
                Key = key;
                AlphaRate = 1f;
            }
        }

        /// <summary>
        /// Static, so every instance reads the same requests; getAlphaRate and onOpenUpdate lock on
        /// the list object itself.
        /// </summary>
        public static List<KeyData> DispRequestKeys = new List<KeyData>();
        private float _AlphaRate = 1f;

        public bool IsImmidiateFadeRequest { get; set; }

        public void updateAlpha()
        {
            if (DispRequestKeys.Count > 0)
                _AlphaRate = getAlphaRate();

            if (GUIControl != null && GUIControl.Component != null)
            {
                var color = GUIControl.Component.View.ColorScale;
                color.w = _AlphaRate;
                GUIControl.Component.View.ColorScale = color;
            }
        }

        protected override void onAwake()
        {
            setSegment(GUISegmentOrder.Fade);
        }
        protected override void onStart()
        {
        }
        protected override void onLateUpdate()
        {
            updateAlpha();
        }
        protected override void onOpen()
        {
            if (IsImmidiateFadeRequest)
            {
                // The flag is cleared once consumed, so only the next open or close after a
                // request switches the play state directly.
                IsImmidiateFadeRequest = false;
                GUIControl.Component.View.PlayState = "DEFAULT";
            }
            updateAlpha();
        }
        protected override void onClose()
        {
            if (IsImmidiateFadeRequest)
            {
                IsImmidiateFadeRequest = false;
                GUIControl.Component.View.PlayState = "DISABLE";
            }
        }
        protected override void onClosed()
        {
        }
        protected override void onOpenUpdate()
        {
            if (VrGui.is3DVrMode())
                return;

            lock (DispRequestKeys)
            {
                IsImmidiateFadeRequest = true;
                RequestClose = true;
                DispRequestKeys.Clear();
            }
        }

        private float getAlphaRate()
        {
            // Starts at -1 so the first key wins. For example, keys at 0.3 and 0.8 give 0.8, while
            // keys that are all below -1 leave -1 and fall back to 1.
            float aphaMax = -1f;

            lock (DispRequestKeys)
            {
                foreach (var data in DispRequestKeys)
                {
                    if (data.AlphaRate > aphaMax)
                        aphaMax = data.AlphaRate;
                }
            }
            if (aphaMax < 0f)
                aphaMax = 1f;
            return aphaMax;
        }
    }
}
