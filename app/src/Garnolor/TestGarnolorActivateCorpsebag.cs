/*
 * Debug actions that drive an Em8000Corpsebag prop through the SpawnInfoSync component on ObjRef.
 * Each action looks up the spawn infos hashed from "MoldedWithFather", picks the one at
 * GenerateID, syncs it through SpawnInfoSync and fetches the prop object for it. That prop then
 * gets an action, a motion or a chain wind request. SpawnInfoSync is resolved only once, in
 * doStart, so if ObjRef is empty then or lacks the component, every action does nothing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;
using app;
using app.Em3000;
using app.Em8000.Wind;
using app.Collision;

namespace app.Garnolor
{
	public class TestGarnolorActivateCorpsebag : DoomsBehavior
	{	
		[SliderAttribute(0,27),DataMemberAttribute,Description("ACtivateする場所のID")]
		private UInt32 GenerateID;
		
		[Description("Syncのオブジェクト")]
		public GameObjectRef ObjRef;
		
		[DataMemberAttribute,Description("同期するAction")]
		private Em8000Corpsebag.ActionArg Action;
		
		[DataMemberAttribute,Description("同期する風")]
		private WindTag Wind = WindTag.Corpsebag_Idle;
		
		[DataMemberAttribute,Description("同期するMotion")]
		private Em8000Corpsebag.MotionArg Motion;

		private GameObject Obj;
		private SpawnInfoSync SpawnInfoSync;
		/// <summary>
		/// Incremented after every forwarded requestAction, so each request sent to a corpsebag
		/// carries a different id, starting at 0.
		/// </summary>
		private int TaskID;

		protected override void doStart()
		{
			base.doStart();
			Obj = ObjRef.Target;
			if(Obj == null)
				return;
			SpawnInfoSync = Obj.getComponent<SpawnInfoSync>();
		}
		
		
		[ActionAttribute]
		public void requestAction()
		{
			debug.infoLine("[TestGarnolor][requestAction]Called!!");
			List<EnemySpawnInfo> TargetList = SingletonBehavior<EnemyGeneratorManager>.
				Instance.findSpawnInfos(via.str.makeHash("MoldedWithFather"));
			
			if(0 < TargetList.Count)
			{
				// An out-of-range index falls back to 0 and is written back to the field. With 3
				// infos and GenerateID 5, info 0 is used, and later calls keep using 0.
				if(TargetList.Count <= GenerateID)
				{
					debug.infoLine("GenerateID : " + GenerateID + " -> 0");
					GenerateID = 0;
				}
				EnemySpawnInfo Info = TargetList[(int)GenerateID];
				if(SpawnInfoSync != null)
				{
					if(!SpawnInfoSync.syncSpawnInfo(Info))
						return;
					// Accepts only props whose Em8000Corpsebag reports IsGeneratableMolded; null
					// objects and objects without the component are rejected.
					Func<GameObject,bool> filter = (go) => {
						if(go == null)
							return false;
						Em8000Corpsebag scissors = go.getComponent<Em8000Corpsebag>();
						if(scissors == null)
							return false;
						return scissors.IsGeneratableMolded;
					};
					GameObject PropsObj = SpawnInfoSync.getPropsObject(Info,filter);
					if(PropsObj == null)
						return;
					Em8000Corpsebag Corpsebag = PropsObj.getComponent<Em8000Corpsebag>();
					if(Corpsebag == null)
						return;
					// Only Generate and QuickGenerate are forwarded. Any other Action value
					// returns before the request and leaves TaskID unchanged.
					switch(Action)
					{
					    case Em8000Corpsebag.ActionArg.Generate:
					    case Em8000Corpsebag.ActionArg.QuickGenerate:
							break;
						default:
							return;
					}
					Corpsebag.requestAction(Action,TaskID,Info,SpawnInfoSync,null);
					++TaskID;
				}
			}
		}
		
		[ActionAttribute]
		public void requestMotion()
		{
			debug.infoLine("[TestGarnolor][requestMotion]Called!!");
			List<EnemySpawnInfo> TargetList = SingletonBehavior<EnemyGeneratorManager>.
				Instance.findSpawnInfos(via.str.makeHash("MoldedWithFather"));
			
			if(TargetList != null && 0 < TargetList.Count)
			{
				if(TargetList.Count <= GenerateID)
				{
					debug.infoLine("GenerateID : " + GenerateID + " -> 0");
					GenerateID = 0;
				}
				EnemySpawnInfo Info = TargetList[(int)GenerateID];
				if(SpawnInfoSync != null)
				{
					if(!SpawnInfoSync.syncSpawnInfo(Info))
						return;
					GameObject PropsObj = SpawnInfoSync.getPropsObject(Info);
					if(PropsObj == null)
						return;
					Em8000Corpsebag Corpsebag = PropsObj.getComponent<Em8000Corpsebag>();
					if(Corpsebag == null)
						return;
					Corpsebag.requestMotion(Motion,false);
				}
			}
		}
		
		[ActionAttribute]
		public void requestWind()
		{
			debug.infoLine("[TestGarnolor][requestWind]Called!!");
			List<EnemySpawnInfo> TargetList = SingletonBehavior<EnemyGeneratorManager>.
				Instance.findSpawnInfos(via.str.makeHash("MoldedWithFather"));
			
			if(0 < TargetList.Count)
			{
				if(TargetList.Count <= GenerateID)
				{
					debug.infoLine("GenerateID : " + GenerateID + " -> 0");
					GenerateID = 0;
				}
				EnemySpawnInfo Info = TargetList[(int)GenerateID];
				if(SpawnInfoSync != null)
				{
					if(!SpawnInfoSync.syncSpawnInfo(Info))
						return;
					GameObject PropsObj = SpawnInfoSync.getPropsObject(Info);
					if(PropsObj == null)
						return;
					Chain.ChainHelper helper = PropsObj.getComponent<Chain.ChainHelper>();
					if(helper == null)
						return;
					// The wind parameters come from the Wind tag, and the wind is oriented by the
					// prop's current rotation at Normal priority.
					helper.requestChainWind(Em8000WindParameter.getChainWindParameter(Wind),
					                        PropsObj.Transform.Rotation,
					                        Chain.WindParameter.Priority.Normal);
				}
			}
		}
	}
}
