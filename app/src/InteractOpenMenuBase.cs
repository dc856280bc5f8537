/*
 * Runs a short interaction that opens a menu: setInteract claims the shared InteractManager slot,
 * runs the success and FSM hooks and calls the overridable onOpenMenu, and lateUpdate releases the
 * slot once the KeyWait timer set on entry has run down. A new interaction can start only while
 * IsDetailSearch is false.
 */
using System;
using via;
using via.gui;
using via.motion;
using via.render;
using via.wwise;

namespace app
{
	public class InteractOpenMenuBase : InteractObjectBase
	{
		/// <summary>
		/// 鬮｢蛹・ｽｹ譎・・髫補・・・､陞｢・ｼ闕ｳ蝓溽ｺｽ郢晢ｽ｣郢ｧ螢ｻ・ｼ譏懶ｽｼ菫ｶ繝ｻ
		/// </summary>
		/// <param name="userObject">陝・ｹ・匱隰・ｸ夲ｽ｡髮趣ｽ｢・ｽ・ｽ郢昴・縺・ｹ昴・繧ｹ</param>
		public override void setInteract(via.GameObject userObject)
		{
			//邵ｺ霈斐▲邵ｺ・ｦ邵ｺ繝ｻ・狗ｸｺ・ｪ邵ｺ・・・ｴ驛・ｊ・樒ｸｺ蝣､・永I陞擾ｽｼ隶灘・・句､・ｽｹ譎・・髫補・・ｸｺ・ｮ邵ｺ・ｿ陷・ｽｦ隰・ｸ・・邵ｺ蛟･竺邵ｺ螢ｹ縲定撻弱ｉ蜃ｾ
			if (IsDetailSearch == false)
			{
				//隶灘・・画女・ｰ邵ｺ・ｫ髫補・・ｸｺ蠕個邵ｲ繝ｻ
				_UserObject = userObject;
				_SearchObject = GameObject;
				if (GameObject.Transform.Parent != null)
				{
					_SearchObject = GameObject.Transform.Parent.GameObject;
				}

				//髫補・・・､陞｢・ｼ闕ｳ蝓溽ｺｽ郢晢ｽ｣郢ｧ螢ｻ・ｦ・ｲ雋ょｳｨ蜃ｾ
				IsDetailSearch = true;
				InteractManager.IsNowInteract = true;
				InteractManager.NowInteractObject = this;
				// Half a second before lateUpdate ends the interaction; at 60 frames per second
				// that is about 30 frames.
				KeyWait = 0.5f;

				//鬮｢蛹・ｽｹ譎・・陋ｻ螢ｹ・・・､陿会ｽｹ
				successInteract();

				// 隨倥・邵ｺ闌会ｼ夂ｸｺ蜥ｲ郢ｧ蟶伽邵ｺ蟶呻ｼ・・・ｿｩ蛹ｱ邵ｺ・ｫ郢昴・謔ｴ邵ｺ蜉ｱ竕ｫ陋ｻ螢ｺﾂ竏壺・驍ｫ譎・ｺ｢隲｡繝ｻ
				onOpenMenu();

				//隴倡距ログ陷ｿ髢・ｽ｡・梧ｳ・雎趣ｽｦ陝・ｽｳ郢ｧ蟶逢ｽｸﾂ
				FsmExecute();
			}
		}

		public override void ForcedTermination()
		{
			InteractClose();
			base.ForcedTermination();
		}

		// Start is called before the first frame update
		protected override void doAwake()
		{
			//隰・ｹ晢ｽｼ郢晏・笳乗㏍・ｭ隶堤､ｺ繝ｻ隰蟲ｨ竇ｲ髣包ｽｧ繝ｻ崕逕ｻ・ｸ・･髫秘ible郢ｧ蛛ｵ竊醍ｸｺ・ｨ陋ｻ螢ｹ邯ｩ邵ｺ驛・Γ騾ｧ莨懶ｻ握I陋ｻ螢ｹ邯ｩ郢ｧ蜻磯豪陞溽判・ｭ蜻育ｷ・
			_InteractCategory = Category.ManualInteract;
			//隨倥・邵ｺ繧・邵ｺ・＠郢ｧ蟶晄弍陷繝ｻ隲｡郢ｧ譎・㈱邵ｺ・｡
			_InteractType = Type.ManualSendFsmEvent;

			base.doAwake();
		}

		// Update is called once per frame
		public override void lateUpdate()
		{
			//髫補・・・､陋ｻ・・S陷ｿ髢・ｽ｡・ｧ隴帙・
			if (IsDetailSearch)
			{
				//隶捺ｻゑｽｽ蜷ｶ・帝∬火・ｺ雋・ｽｻ郢ｧ蟶晢ｹ晁崋螢ｹ・ｽﾂ鬩原ｽｰ陋ｻ・｢
				if (KeyWait <= 0.0f)
				{

					//髫補・・・､陋ｻ・・S陷ｿ髢・ｽ｡繝ｻ蜿蛾ｫ｢謌托ｽ､陷牙ｺ细隴鯉ｽｭ
					InteractClose();

					//髫補・・・､陷ｿ髢・ｽ｡郢ｧ蜻磯豪陞溽判・ｭ蜻育ｷ・
					IsDetailSearch = false;
					// Both manager fields are reset together with IsDetailSearch, undoing exactly
					// what setInteract set on entry.
					InteractManager.IsNowInteract = false;
					InteractManager.NowInteractObject = null;
					InteractManager.KeyWait = 1;
				}
			}


			//隴倡距ログ陷ｿ髢・ｽ｡・九・陷固･・ｻ・､
			if (KeyWait > 0.0f)
			{
				// Counted down after the release check, so release happens on the first frame that
				// starts with the wait already at or below zero.
				KeyWait -= Application.ElapsedSecond;
			}

			base.lateUpdate();
		}


		/// <summary>陷ｿ髢・ｽｺ・夐具ｽｦ邵ｺ・ｾ邵ｺ蜉ｱ笳・ｸｺ・ｨ邵ｺ蜷ｶ繝ｻ邵ｺ薙・竏ｩ邵ｺ螟懶ｽ製I陋ｻ螢ｹ邯ｩ郢ｧ蜻磯豪隰会ｽｺ隰・捷・ｿｽ</summary>
		protected void InteractClose()
		{
        }


        /// <summary>
        /// 郢ｧ・ｪ郢晢ｽｼ郢晉甥・ｼ
        /// </summary>
        protected virtual void onOpenMenu() { }
	}
}
