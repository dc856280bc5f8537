/*
 * Lets a gamepad edit the colour and intensity of one point light and one spot light at runtime.
 * doStart copies each light's current colour and intensity into the cached LightColor array.
 * doUpdate toggles a menu with St and moves a cursor over eight entries with D and U. While Circle
 * or Cross is held, it nudges the selected channel on every update through addLightColor, which
 * writes the cached value back to the light via refLightColor. The public accessMenu flag is read
 * by the movement scripts through the singleton, so they stop moving while the menu is open.
 */
using via;
using via.render;
using app;
using via.hid;


namespace AppE3
{
    class E3TestLightControl : app.SingletonBehavior<E3TestLightControl>
    {
        public via.GameObjectRef PointLight;
        public via.GameObjectRef SpotLight;

        /// <summary>
        /// Read by E3TestPointMove and E3TestSpotMove through the singleton; while it is true,
        /// those scripts ignore stick and button input.
        /// </summary>
        [via.attribute.Hide]
        public bool accessMenu = false;
        /// <summary>
        /// Cursor in the range 0 to 7. Values 0-3 pick red, green, blue and intensity of the point
        /// light, and 4-7 pick the same channels of the spot light, as decoded in addLightColor.
        /// </summary>
        int selectMenu = 0;


        /// <summary>
        /// One cached vec4 per LightType, indexed by the enum value: xyz is the light colour and w
        /// is its intensity.
        /// </summary>
        private vec4[] LightColor = new vec4[2];


        /// <summary>
        /// The values double as indices into LightColor and as the menu row, so Point must stay 0
        /// and Spot must stay 1.
        /// </summary>
        private enum LightType
        {
            Point,
            Spot,
        }

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();

            // The cast relies on the array length matching the enum count; a light whose component
            // is missing is cached as a zero vector.
            for (int i =0; i < LightColor.Length; ++i)
            {
                LightColor[i] = getLightColor((LightType)i);
            }
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // Button-down fires once per press, so holding St does not make the menu flicker open
            // and shut.
            if (MergeDevice.getButtonDown(GamePadButton.St))
            {
                accessMenu = !accessMenu;
            }

            if (accessMenu)
            {
                if (MergeDevice.getButtonDown(GamePadButton.D))
                {
                    // Wraps past the last entry: with two lights the range is 8, so 7 + 1 becomes
                    // 0.
                    selectMenu = (selectMenu + 1) % (LightColor.Length * 4);                        // 選択メニューの更新
                }

                if (MergeDevice.getButtonDown(GamePadButton.U))
                {
                    // Moves up with wrap-around, so from 0 the cursor goes to 7.
                    selectMenu--;
                    if(selectMenu <0)
                    {
                        selectMenu = (LightColor.Length * 4) - 1;
                    }
                }

                // getButton is true on every update while the button is held, so the channel keeps
                // changing each frame rather than once per press.
                if (MergeDevice.getButton(GamePadButton.Circle))                       // 色の変更
                {
                    float add = 0.1f;

                    // Entries 3 and 7 are intensity, where (selectMenu + 1) % 4 == 0. For example,
                    // selectMenu 7 gives 8 % 4 = 0, so intensity moves by 10 per update instead of
                    // 0.1.
                    if ((selectMenu + 1) % 4 == 0)
                    {
                        add = 10.0f;
                    }

                    // addLightColor changes the cached LightColor array and then applies it to
                    // the light through refLightColor.
                    addLightColor(add);

                }

                if (MergeDevice.getButton(GamePadButton.Cross))                       // 色の変更
                {
                    // Mirror of the Circle branch with negative steps; addLightColor snaps any
                    // result below 0.01 to zero, so channels never go negative.
                    float add = -0.1f;

                    if ((selectMenu + 1) % 4 == 0)
                    {
                        add = -10.0f;
                    }

                    addLightColor(add);
                }
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
        }

        protected override void doEditUpdate()
        {
            base.doEditUpdate();
        }


        /// <summary>
        /// Pushes a cached vec4 onto the matching light, xyz into Color and w into Intensity. It
        /// does nothing if the target lacks a light component of the expected type.
        /// </summary>
        private void refLightColor(LightType type, vec4 color)
        {
            switch (type)
            {
                case LightType.Point:                       //  ポイントライトの色変更
                    {
                        var light = PointLight.Target.getComponent<via.render.PointLight>();
                        if (light != null)
                        {
                            var color3 = new vec3(color.x, color.y, color.z);
                            light.Color = color3;
                            light.Intensity = color.w;
                        }
                    }
                    break;

                case LightType.Spot:                        //  スポットライトの色変更
                    {
                        var light = SpotLight.Target.getComponent<via.render.SpotLight>();
                        if (light != null)
                        {
                            var color3 = new vec3(color.x, color.y, color.z);
                            light.Color = color3;
                            light.Intensity = color.w;
                        }
                    }
                    break;
            }
        }


        /// <summary>
        /// 該当のライトの設定をvec4で取得
        /// </summary>
        private vec4 getLightColor ( LightType type)
        {
            // Reads back the light's Color and Intensity packed as vec4 (xyz colour, w intensity),
            // the same layout refLightColor writes.
            switch (type)
            {
                case LightType.Point:                       //  ポイントライト
                    {
                        var light = PointLight.Target.getComponent<via.render.PointLight>();
                        if (light != null)
                        {
                            return new vec4(light.Color, light.Intensity);
                        }
                    }
                    break;

                case LightType.Spot:                        //  スポットライト
                    {
                        var light = SpotLight.Target.getComponent<via.render.SpotLight>();
                        if (light != null)
                        {
                            return new vec4(light.Color, light.Intensity);
                        }
                    }
                    break;
            }
            // Reached when the light component is absent, giving 0 in all four channels.
            return new vec4();
        }


        /// <summary>
        /// 該当のライトの色を変更
        /// </summary>
        private void addLightColor(float add)
        {
            //  横並びの指定色を取得
            int colorIndex = selectMenu % 4;
            
            //  縦並びの指定ライトを取得
            int lightIndex = 0;
            // Rows 0-3 belong to the point light and 4-7 to the spot light. For example,
            // selectMenu 5 gives lightIndex 1 and colorIndex 1, which is the spot light's green.
            if(selectMenu >=4)
            {
                lightIndex = 1;
            }

            //  縦横並びの情報から
            //  指定のライトから、指定の色の加算を行う
             switch(colorIndex)
            {
                case 0:
                    {
                        LightColor[lightIndex].x += add;
                        // No upper limit is applied. Anything below 0.01 snaps to exactly 0, so a
                        // step of -0.1 from 0.05 lands at 0 rather than at -0.05.
                        if(LightColor[lightIndex].x <0.01f)
                        {
                            LightColor[lightIndex].x = 0f;
                        }
                    }
                    break;

                case 1:
                    {
                        LightColor[lightIndex].y += add;
                        if (LightColor[lightIndex].y < 0.01f)
                        {
                            LightColor[lightIndex].y = 0f;
                        }
                    }
                    break;

                case 2:
                    {
                        LightColor[lightIndex].z += add;
                        if (LightColor[lightIndex].z < 0.01f)
                        {
                            LightColor[lightIndex].z = 0f;
                        }
                    }
                    break;

                case 3:
                    {
                        LightColor[lightIndex].w += add;
                        if (LightColor[lightIndex].w < 0.01f)
                        {
                            LightColor[lightIndex].w = 0f;
                        }
                    }
                    break;
            }

            // Only the edited light is refreshed; the other one keeps whatever was last written to
            // it.
            refLightColor((LightType)lightIndex, LightColor[lightIndex]);
        }
    }
}
