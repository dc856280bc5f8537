/*
 * A snapshot of one contact, built from an array of contact settings and the hit position, normal
 * and speed. The constructor picks the highest-level setting whose speed threshold the speed
 * reaches. Only when such a setting exists, is not MAX and the normal is non-zero does it fill the
 * fields and set IsValid; otherwise the object stays invalid with default values. Time is the only
 * property with a public setter; it starts at zero.
 */
using via;
using via.render;

namespace app.Chain
{
    /// <summary>
    /// 衝突したことに関するすべての情報
    /// </summary>
    public class ContactInformation
    {
        /// <summary>
        /// 衝突レベル
        /// </summary>
        private ContactSettingParameter.ContactLevel MyContactLevel;

        public ContactSettingParameter.ContactLevel ContactLevel
        {
            get { return MyContactLevel; }
            private set { MyContactLevel = value; }
        }

        /// <summary>
        /// 座標(世界座標)
        /// </summary>
        private vec3 MyPosition = vec3.Zero;

        public vec3 Position
        {
            get { return MyPosition; }
            private set { MyPosition = value; }
        }

        /// <summary>
        /// 法線(衝突オブジェクト外側向き x 正規化済みベクトル)
        /// </summary>
        private vec3 MyNormal = vec3.Zero;

        public vec3 Normal
        {
            get { return MyNormal; }
            private set { MyNormal = value; }
        }

        /// <summary>
        /// 衝突速度(単位時間当たり位置変化:station/SECOND)
        /// </summary>
        private float MyContactSpeed;

        public float ContactSpeed
        {
            get { return MyContactSpeed; }
            private set { MyContactSpeed = value; }
        }

        /// <summary>
        /// 経過時間(秒)
        /// </summary>
        private float MyTime;

        public float Time
        {
            get { return MyTime; }
            set { MyTime = value; }
        }

        /// <summary>
        /// 有効か否か
        /// </summary>
        private bool MyIsValid;

        public bool IsValid
        {
            get { return MyIsValid; }
            private set { MyIsValid = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="contactParameterArray">衝突状態の設定一覧</param>
        public ContactInformation(
            ContactSettingParameter[] contactParameterArray,
            vec3 position,      // 衝突座標(世界座標).
            vec3 normal,        // 衝突面の法線(衝突オブジェクト外側向き).
            float speed)        // 衝突速度.
        {
            IsValid = false;

            // とりあえず指定の速度の中での
            // 最大の衝突レベルを取得
            ContactSettingParameter contactParam = null;
            // A threshold counts when speed is at least equal to it; on equal levels the earlier
            // setting stays. Thresholds of Small 1, Middle 5 and Large 10 with speed 6 pick
            // Middle.
            foreach (ContactSettingParameter parameter in contactParameterArray)
            {
                // 閾値を超していたら
                if (parameter.ContactSpeedThreashould <= speed)
                {
                    if (contactParam == null)
                    {
                        contactParam = parameter;
                        continue;
                    }

                    // レベルを比較して、よりリッチな衝突レベルの方を採用.
                    if (contactParam.Level < parameter.Level)
                    {
                        contactParam = parameter;
                        continue;
                    }
                }
            }

            // すべての閾値を超していなかったら
            if (contactParam == null)
            {
                // A speed below every threshold, or an empty array, leaves IsValid false.
                return;
            }

            // MAXだったらエラー.
            if (contactParam.Level ==
                ContactSettingParameter.ContactLevel.MAX)
            {
                via.debug.errorLine(
                    "contactParam.Level == ContactSettingParameter.ContactLevel.MAX");
                return;
            }

            // 法線のベクトルが0だったら計算回らず例外おちになるので先に弾く.
            if (MathEx.length(normal) <= float.Epsilon)
            {
                via.debug.errorLine("normal.length <= float.Epsilon");
                return;
            }

            // 各パラメータをセット
            ContactLevel = contactParam.Level;

            // positionはそのそう入れる
            Position = position;

            // The normal is stored as given, without normalizing it.
            Normal = normal;

            // Speedそのまま格納
            ContactSpeed = speed;

            Time = 0.0f;
            IsValid = true;
        }
    }
}
