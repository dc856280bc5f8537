/*
 * Keeps one shared registry of light condition controls, object condition controls and light
 * probes, and pushes the current day/night kind or inside/outside probe type to them. Controls and
 * object controls are set to the current Kind as soon as they register, so late joiners match the
 * scene. Probes are only touched on the next probe type switch. Both switch methods apply the new
 * value to every entry before storing it, and every method does nothing while the singleton
 * instance is null.
 */
using System.Collections.Generic;
using System;
using via;
using via.render;

namespace app
{
    //==============================================================
    // ライトコンディション管理クラス：ライトコンディション一括管理
    //==============================================================
    public class LightConditionManager : SingletonBehavior<LightConditionManager>
    {
        public enum KindEnum { Day, Night, Midnight, Max }
        public enum ProbesTypeEnum { InSide, OutSide, Max} //インサイドアウトサイド用
        //================================================================
        // メンバー変数
        //================================================================
        private List<LightConditionControl> CtrlList = new List<LightConditionControl>();
        private List<LightObjectConditionControl> CtrlObjList = new List<LightObjectConditionControl>();
        private List<LightProbesType> ProbesList = new List<LightProbesType>();
        //================================================================
        // プロパティ
        //================================================================
        public KindEnum Kind { get; set; }   // ライトコンディションの種類
        /// <summary>
        /// As enum auto-properties, Kind starts as Day and ProbesType as InSide until the first
        /// switch.
        /// </summary>
        public ProbesTypeEnum ProbesType { get; set; }   // プローブタイプ（インサイド・アウトサイド）

        //================================================================
        // ライトコンディションの登録
        public void register( LightConditionControl ctrl) 
        {
            if (SingletonBehavior<LightConditionManager>._Instance == null) return;

            // Register and remove calls lock on the singleton instance, so concurrent edits to
            // these lists are serialized.
            lock (SingletonBehavior<LightConditionManager>._Instance)
            {
                if ( false == CtrlList.Contains( ctrl))
                {
                    // The control is set up with the current Kind before it is added, so a control
                    // registered after a switch to Night starts in Night; registering the same
                    // control again does not re-run setup.
                    ctrl.setupCondition( Kind );
                    CtrlList.Add( ctrl );
                }
            }
        }
        // ライトコンディションの除外
        public void remove( LightConditionControl ctrl)
        {
            // A null control, or one that was never registered, is ignored.
            if (SingletonBehavior<LightConditionManager>._Instance == null || ctrl == null) return;

            lock (SingletonBehavior<LightConditionManager>._Instance)
            {
                if ( CtrlList.Contains( ctrl))
                {
                    CtrlList.Remove(ctrl);
                }
            }
            
        }
        //================================================================
        // ライトコンディション登録（オブジェクト）
        public void ObjectRegister( LightObjectConditionControl ctrl)
        {
            if (SingletonBehavior<LightConditionManager>._Instance == null) return;

            lock (SingletonBehavior<LightConditionManager>._Instance)
            {
                if (false == CtrlObjList.Contains(ctrl))
                {
                    ctrl.setupCondition( Kind );
                    CtrlObjList.Add(ctrl);
                }
            }
        }
        // ライトコンディション除外（オブジェクト）
        public void ObjectRemove( LightObjectConditionControl ctrl)
        {
            if (SingletonBehavior<LightConditionManager>._Instance == null || ctrl == null) return;

            lock (SingletonBehavior<LightConditionManager>._Instance)
            {
                if (CtrlObjList.Contains(ctrl))
                {
                    CtrlObjList.Remove(ctrl);
                }
            }
        }
        //================================================================
        // ライトコンディションの切り替え
        public void changeCondition( KindEnum kind )
        {
            // Requesting the stored kind returns at once; for example, with Kind at Day,
            // changeCondition(Night) sets up every control and object control for Night, and a
            // second changeCondition(Night) does nothing.
            if (SingletonBehavior<LightConditionManager>._Instance == null || kind == Kind) return;

            foreach( var mit in CtrlList)
            {
                mit.setupCondition( kind );
            }
            foreach( var mit in CtrlObjList)
            {
                mit.setupCondition( kind );
            }
            Kind = kind;
        }

        //================================================================
        //プローブ登録
        public void ProbesRegister(LightProbesType type)
        {
            if (SingletonBehavior<LightConditionManager>._Instance == null) return;

            lock (SingletonBehavior<LightConditionManager>._Instance)
            {
                if (false == ProbesList.Contains(type))
                {
                    // Unlike the control lists, a probe is added without being given the current
                    // ProbesType; it only receives a type on the next changeProbesType call with a
                    // different value.
                    ProbesList.Add(type);
                }
            }
        }
        //プローブ除外
        public void ProbesRemove(LightProbesType type)
        {
            if (SingletonBehavior<LightConditionManager>._Instance == null || type == null) return;

            lock (SingletonBehavior<LightConditionManager>._Instance)
            {
                if (ProbesList.Contains(type))
                {
                    ProbesList.Remove(type);
                }
            }
        }

        //================================================================
        //プローブタイプの切り替え
        public void changeProbesType(ProbesTypeEnum type)
        {
            // Passing the stored type leaves every probe untouched, including probes registered
            // since the last switch.
            if (SingletonBehavior<LightConditionManager>._Instance == null || ProbesType == type) return;

            foreach( var mit in ProbesList)
            {
                mit.changeType(type);
            }
            ProbesType = type;
        }

        //***********************************************................................
    }//class
}
