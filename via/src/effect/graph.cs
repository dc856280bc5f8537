/*
 * Groups three effect-graph enums inside the static class graph, so code names them
 * graph.ItemType, graph.ContainerType and graph.ErrorType. All three use implicit numbering from
 * 0, so their values depend on member order.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.effect
{
    public static class graph
    {
        

        /// <summary>
        /// Values count up from Unknown = 0 in declaration order, so Transform2D is 1 and
        /// Transform3D is 4. ItemNum comes last at 80, the number of members before it, so an array
        /// indexed by ItemType fits in ItemNum slots. Inserting a member anywhere shifts every
        /// later value, ItemNum included.
        /// </summary>
        [via.attribute.NativeType]
        public enum ItemType
        {
            Unknown = 0,
            Transform2D,
            Transform2DClip,
            Transform2DExpression,
            Transform3D,
            Transform3DClip,
            Transform3DExpression,
            ParentOptions,
            Spawn,
            SpawnExpression,
            TypeBillboard2D,
            TypeBillboard2DExpression,
            TypeBillboard3D,
            TypeBillboard3DExpression,
            TypeMesh,
            TypeMeshClip,
            TypeMeshExpression,
            TypeRibbon,
            TypeRibbonExpression,
            TypePolygon,
            TypePolygonClip,
            TypePolygonExpression,
            TypeRibbonTrail,
            TypePolygonTrail,
            TypeNoDraw,
            Velocity2D,
            Velocity2DExpression,
            Velocity3D,
            Velocity3DExpression,
            RotateAnim,
            RotateAnimExpression,
            ScaleAnim,
            ScaleAnimExpression,
            Life,
            LifeExpression,
            UVSequence,
            UVSequenceExpression,
            EmitterShape2D,
            EmitterShape2DExpression,
            EmitterShape3D,
            EmitterShape3DExpression,
            AlphaCorrection,
            TypeStrainRibbon,
            TypeStrainRibbonExpression,
            ShaderSettings,
            ShaderSettingsExpression,
            Distortion,
            RenderTarget,
            PtLife,
            PtBehavior,
            PtBehaviorClip,
            PlayEfx,
            FadeByAngle,
            FadeByAngleExpression,
            FadeByDepth,
            FadeByDepthExpression,
            FadeByOcclusion,
            FadeByOcclusionExpression,
            FakeDoF,
            LuminanceBleed,
            TypeNodeBillboard,
            TypeNodeBillboardExpression,
            UnitCulling,
            FluidEmitter2D,
            FluidSimulator2D,
            PlayEmitter,
            PtTransform3D,
            PtTransform3DClip,
            PtTransform2D,
            PtTransform2DClip,
            PtVelocity3D,
            PtVelocity3DClip,
            PtVelocity2D,
            PtVelocity2DClip,
            PtColliderAction,
            PtCollision,
            PtColor,
            PtColorClip,
            PtUvSequence,
            PtUvSequenceClip,
            ItemNum
        }

        /// <summary>
        /// Unknown is 0, Emiter is 1 and Action is 2.
        /// </summary>
        [via.attribute.NativeType]
        public enum ContainerType
        {
            Unknown = 0,
            Emiter,
            Action
        }

        /// <summary>
        /// NoError is 0, so a zero value means no error and each non-zero value names a failure
        /// kind.
        /// </summary>
        [via.attribute.NativeType]
        public enum ErrorType
        {
            NoError = 0,
            InvalidType,
            InsufficientMemory,
            InvalidOperation,
        }

    }
}
