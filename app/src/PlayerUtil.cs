/*
 * Player helpers for registering request sets by user-data name and for tracking spawned one-shot
 * and looping effects so they can be pruned or killed. They also smooth a scalar or 2D value
 * toward a target with a fixed-step spring. The effect controllers need update called regularly to
 * drop finished effects, and clear to kill the rest.
 */
using System.Collections.Generic;
using via;

namespace app {
  public static class PlayerUtil {
    public static void registerRequestSet(via.physics.RequestSetCollider requestSetCollider, params string[] names) {
      if (requestSetCollider == null) {
        return;
      }

      // Each index is registered at most once: the break stops after the first matching name, and
      // indices with null user data are skipped.
      for (uint requestNo = requestSetCollider.NumRequestSets, i = 0; i < requestNo; ++i) {
        via.physics.RequestSetColliderUserData userData = requestSetCollider.getRequestSetUserData(i);

        if (userData != null) {
          foreach (string name in names) {
            if (userData.Name == name) {
              requestSetCollider.registerRequestSet(i);
              break;
            }
          }
        }
      }
    }

    public class OneShotEffectController {
      private List<CreatedEffectContainer> EffectList = new List<CreatedEffectContainer>();

      public bool isActive {
        // Stays true until update has removed every finished effect.
        get { return (0 < EffectList.Count); }
      }

      private ObjectEffectManager ObjectEffectManager;
      private EffectID EffectID;

      public OneShotEffectController(ObjectEffectManager effectManager, EffectID effectID) {
        ObjectEffectManager = effectManager;
        EffectID = effectID;
      }

      public void update() {
        EffectList.RemoveAll(p => (null == p || p.isFinished));
      }

      public void call() {
        if (ObjectEffectManager != null) {
          // Each call adds a new effect while earlier ones keep playing.
          CreatedEffectContainer effect = ObjectEffectManager.requestEffect(EffectID);
          if (effect != null) {
            EffectList.Add(effect);
          }
        }
      }

      public void clear() {
        foreach (var effect in EffectList) {
          if (effect != null) {
            effect.killAll();
          }
        }
        EffectList.Clear();
      }
    }

    public class LoopEffectController {
      private CreatedEffectContainer Effect = null;
      private List<CreatedEffectContainer> FinishingEffectList = new List<CreatedEffectContainer>();

      private ObjectEffectManager ObjectEffectManager;
      private EffectID EffectID;

      public LoopEffectController(ObjectEffectManager effectManager, EffectID effectID) {
        ObjectEffectManager = effectManager;
        EffectID = effectID;
      }

      public void update() {
        FinishingEffectList.RemoveAll(p => (null == p || p.isFinished));
      }

      public void activate() {
        // Does nothing while an effect is already held, so repeated calls do not stack effects.
        if (Effect == null && ObjectEffectManager != null) {
          Effect = ObjectEffectManager.requestEffect(EffectID);
        }
      }

      public void activate(vec3 pos, Quaternion rot, GameObject followTarget=null, string followJoint=null) {
        if (Effect == null && ObjectEffectManager != null) {
          Effect = ObjectEffectManager.requestEffect(EffectID, pos, rot
                                                   , followTarget, followJoint);
        }
      }

      public void deactivate() {
        if (Effect != null) {
          // The effect is asked to finish and kept in the finishing list. That way activate can
          // start a new one while this one plays out, and clear can still kill it.
          Effect.finishAll();
          FinishingEffectList.Add(Effect);
          Effect = null;
        }
      }

      public void clear() {
        clearFinishingEffect();

        if (Effect != null) {
          Effect.killAll();
          Effect = null;
        }
      }

      public void clearFinishingEffect() {
        foreach (var effect in FinishingEffectList) {
          if (effect != null) {
            effect.killAll();
          }
        }
        FinishingEffectList.Clear();
      }
    }

    public class FollowingValue {
      public float value {get { return Value; }}
      /// <summary>
      /// Resets the accumulated time so the next update starts a fresh step count.
      /// </summary>
      public void setup(float value, float velocity, float target) {
        Value = value;
        Velocity = velocity;
        Target = target;
        DeltaTime = 0.0f;
      }
      /// <summary>
      /// maxDiff below zero turns off the distance clamp. tension and inertia default to 1 and 0 (as
      /// PlayerUpperVerticalRotateParameter's do): the value then reaches the target at each step.
      /// </summary>
      public void update(float target, float tension=1.0f, float inertia=0.0f, float maxDiff=-1.0f) {
        DeltaTime += Application.DeltaTime;
        // Runs one step per whole unit of accumulated DeltaTime and carries the remainder to the
        // next call. Under 1 no step runs and the value stays put.
        while (1.0f <= DeltaTime) {
          // Steps before the last move Target only partway. Example: with 2 units accumulated,
          // Target 0 and target 10, the first step uses 1/2 and reaches 5, then the last step uses
          // 1/1 and reaches 10.
          Target = math.lerp(Target, target, 1.0f/DeltaTime);
          Velocity = (Target - Value) * tension + Velocity * inertia;
          Value += Velocity;
          if (0.0f <= maxDiff) {
            var diff  = (Target - Value);
            var diffM = math.abs(diff);
            if (maxDiff < diffM) {
              // Pulls Value to exactly maxDiff from Target. Example: Value 0, Target 10, tension
              // 0.5 and inertia 0 give Velocity 5 and Value 5. With maxDiff 2, adjust is 5 * 3 / 5
              // = 3, so Velocity and Value both become 8.
              var adjust = diff * (diffM - maxDiff) / diffM;
              Velocity += adjust;
              Value += adjust;
            }
          }
          DeltaTime -= 1.0f;
        }
      }

      private float Value = 0.0f;
      private float Velocity = 0.0f;
      private float Target = 0.0f;
      private float DeltaTime;
    }

    public class FollowingValue2D {
      public vec2 value { get { return Value; } }
      /// <summary>
      /// Runs the same steps as FollowingValue in two dimensions, with the clamp measured by vector
      /// length. There is no setup, so it starts at zero.
      /// </summary>
      public void update(vec2 target, float tension, float inertia, float maxDiff=-1.0f) {
        DeltaTime += Application.DeltaTime;
        while (1.0f <= DeltaTime) {
          Target = vector.lerp(Target, target, 1.0f/DeltaTime);
          Velocity = (Target - Value) * tension + Velocity * inertia;
          Value += Velocity;
          if (0.0f <= maxDiff) {
            var diff  = (Target - Value);
            var diffM = vector.length(diff);
            if (maxDiff < diffM) {
              var adjust = diff * (diffM - maxDiff) / diffM;
              Velocity += adjust;
              Value += adjust;
            }
          }
          DeltaTime -= 1.0f;
        }
      }

      private vec2 Value    = vec2.Zero;
      private vec2 Velocity = vec2.Zero;
      private vec2 Target   = vec2.Zero;
      private float DeltaTime;
    }
  }
}
