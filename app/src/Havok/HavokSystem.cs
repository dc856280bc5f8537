/*
 * Queues and runs Havok physics casts that push bodies through their HavokController. Callers
 * either cast at once with castRay or castSphere, which only report whether anything was hit, or
 * queue a request with requestCastRay or requestCastSphere. A queued request first starts an
 * asynchronous blocking ray through CollisionSystem and is stored in the calling thread's list.
 * Each doUpdate, processCastRay and then processCastSphere empty those lists: they trim each path
 * at the blocking hit, cast against the physics layers, and build a Hit for each accepted contact.
 * doAwake must run first, because it sets up the collision layers and creates the per-thread
 * lists.
 */
using System.Collections.Generic;
using app.Collision;

namespace app.Havok
{
	/// <summary>
	/// Singleton behaviour whose per-thread request lists are shared: the request methods fill them
	/// from any thread with a valid id, and the process methods empty them on update.
	/// </summary>
	[via.attribute.MenuCategoryAttribute("Behavior/System/Havok/")]
	[via.attribute.UpdateOrderAttribute(-90)]
	public class HavokSystem : app.SingletonBehavior<HavokSystem>
	{
		public	bool							IsDebugDraw	= false;
		/// <summary>
		/// Shared data of a queued cast. Owner goes to the impulse and velocity handlers and
		/// becomes Hit.AttackGameObject. AttackOwner is read only by sphere processing, for
		/// exclusion and the overhead visibility ray.
		/// </summary>
		private class BaseRequest
		{
			[via.attribute.HideAttribute]	public via.GameObject			Owner;
			[via.attribute.HideAttribute]	public via.GameObject			AttackOwner;		//!<	攻撃者の GameObject
			[via.attribute.HideAttribute]	public uint						BreakType;
			/// <summary>
			/// Created with the request, so the same object is handed to castRayAsync when queuing
			/// and again when processing reads the async outcome.
			/// </summary>
			[via.attribute.HideAttribute]	public via.physics.CastRayResult	Result = new via.physics.CastRayResult();
		};
		private class LineRequest : BaseRequest
		{
			/// <summary>
			/// Processing starts from this segment and may pull its end back to the async blocking
			/// hit.
			/// </summary>
			public via.LineSegment Line;
		};
		private class CapsuleRequest : BaseRequest
		{
			/// <summary>
			/// Swept path from p0 to p1, with Radius used as the radius of the swept sphere.
			/// </summary>
			public via.Capsule Capsule;
		};
		/// <summary>
		/// One list per thread id, so threads that queue at the same time each append to their own
		/// list. The slots are filled in doAwake, and a thread whose id is at or above MaxThreadId
		/// cannot queue.
		/// </summary>
		private List<LineRequest >[]	LineList	= new List<LineRequest >[via.Thread.MaxThreadId];
		private List<CapsuleRequest>[]	CapsuleList	= new List<CapsuleRequest>[via.Thread.MaxThreadId];
		/// <summary>
		/// Physics layer indices. setupLayer names them and sets which pairs collide, and the
		/// processing filter is built from Rigidbody, Ragdoll and RagdollLive.
		/// </summary>
		public static class Layer
		{
			public static int	CollideAll		= 0;
			public static	int	CollideNone		= 1;
			public static	int	Dummy02			= 2;
			public static	int	Background		= 3;
			public static	int	Rigidbody		= 4;
			public static	int	Ragdoll			= 5;
			public static	int	Character		= 6;
			public static	int	Dummy07			= 7;
			public static	int	ClothAccessory	= 8;
			public static	int	ClothProps		= 9;
			public static	int	ClothBackground	= 10;
			public static	int	ClothCharacter	= 11;
			public static	int	Dummy12			= 12;
			public static	int	RagdollLive		= 13;
			public static	int	RagdollDead		= 14;
			public static	int	Dummy15			= 15;
			public static	int	Dummy16			= 16;
			public static	int	Dummy17			= 17;
			public static	int	Sound			= 18;
			/// <summary>
			/// These two are not named in setupLayer; they are assigned as the engine's cast-ray
			/// and cast-shape layers instead.
			/// </summary>
			public static	int	SystemCastRay	= 30;
			public static	int	SystemCastShape	= 31;
		};
		protected override void doAwake()
		{
			// Layers are configured before the lists exist, so a request made before doAwake finds
			// a null list slot.
			setupLayer();
			for (int i = 0; i < via.Thread.MaxThreadId; i++)
			{
				LineList  [i]	= new List<LineRequest >();
				CapsuleList[i]	= new List<CapsuleRequest>();
			}
		}
		protected override void doUpdate()
		{
			// Rays are handled before spheres. Each pass clears the lists it reads, so a queued
			// request is acted on in one processing pass only.
			processCastRay();
			processCastSphere();
		}
		protected override void doLateUpdate()
		{
		}
		/// <summary>
		/// Closest-hit test that passes a throwaway result, so only the true or false answer
		/// reaches the caller.
		/// </summary>
		public bool castRay(via.vec3 start, via.vec3 end, uint filterBit)
		{
			via.havok.CastRayResult	t = null;
			return castRay(start, end, ref t, filterBit);
		}
		/// <summary>
		/// Turns direction and length into an end point: start (1,0,0), dir (0,0,1) and distance 5
		/// give end (1,0,5). dir is not normalized here, so a longer dir stretches the ray.
		/// </summary>
		public bool castRay(via.vec3 start, via.vec3 dir, float distance, uint filterBit)
		{
			return castRay(start, start + dir * distance, filterBit);
		}
		/// <summary>
		/// Synchronous closest-hit ray. hit is written only when there is at least one contact, so
		/// on a miss it keeps whatever the caller passed in.
		/// </summary>
		public bool castRay(via.vec3 start, via.vec3 end, ref via.havok.CastRayResult hit, uint filterBit)
		{
			var info						= new via.havok.CastRayQuery();
			info.set(start, end, filterBit, via.havok.CastRayQuery.Options.ClosestHit);
			via.havok.CastRayResult	chit	= via.havok.System.castRay(info);
			if (chit.NumContactPoint > 0)
			{
				hit = chit;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same end-point conversion as the overload above, with the hit result passed through.
		/// </summary>
		public bool castRay(via.vec3 start, via.vec3 dir, float distance, ref via.havok.CastRayResult hit, uint filterBit)
		{
			return castRay(start, start + dir * distance, ref hit, filterBit);
		}
		/// <summary>
		/// Boolean-only sphere sweep that discards the contact data.
		/// </summary>
		public bool castSphere(float radius, via.vec3 start, via.vec3 end, uint filterBit)
		{
			via.havok.CastShapeResult	t = null;
			return castSphere(radius, start, end, ref t, filterBit);
		}
		public bool castSphere(float radius, via.vec3 start, via.vec3 dir, float distance, uint filterBit)
		{
			return castSphere(radius, start, start + dir * distance, filterBit);
		}
		/// <summary>
		/// The sphere is built at the origin and swept from start to end. Like the ref castRay, it
		/// keeps the closest hit only and leaves hit unchanged when NumContactPoint is zero.
		/// </summary>
		public bool castSphere(float radius, via.vec3 start, via.vec3 end, ref via.havok.CastShapeResult hit, uint filterBit)
		{
			var query1						= new via.havok.CastShapeQuery();
			query1.setSphere(new via.Sphere(via.vec3.Zero, radius));
			query1.set(start, end, filterBit, via.havok.CastShapeQuery.Options.ClosestHit);
			via.havok.CastShapeResult	chit	= via.havok.System.castShape(query1);
			if (chit.NumContactPoint > 0)
			{
				hit = chit;
				return true;
			}
			return false;
		}
		public bool castSphere(float radius, via.vec3 start, via.vec3 dir, float distance, ref via.havok.CastShapeResult hit, uint filterBit)
		{
			return castSphere(radius, start, start + dir * distance, ref hit, filterBit);
		}
		/// <summary>
		/// Queues a ray for the next processing pass in the caller's thread list. The
		/// EffectCheckBullet async ray started here later decides how far the physics ray may
		/// reach.
		/// </summary>
		public void requestCastRay(via.GameObject owner, via.GameObject attackOwner, via.vec3 start, via.vec3 end, uint type)
		{
			int threadId = via.Thread.CurrentThreadId;
			// A thread id outside the list array is dropped without starting any cast.
			if (threadId >= via.Thread.MaxThreadId) return;
			var list		= LineList[threadId];
			var request		= new LineRequest();
			request.Line		= new via.LineSegment(start, end);
			request.Owner		= owner;
			request.AttackOwner	= attackOwner;
			request.BreakType	= type;
			// processCastRay reads this async state later. If it is not True by then, the full
			// segment is used.
			Collision.CollisionSystem.Instance.castRayAsync(request.Result, start, end, Collision.CollisionSystem.Filter.EffectCheckBullet, false);
			list.Add(request);
		}
		public void requestCastRay(via.GameObject owner, via.GameObject attackOwner, via.vec3 start, via.vec3 dir, float distance, uint type)
		{
			requestCastRay(owner, attackOwner, start, start + dir * distance, type);
		}
		/// <summary>
		/// Queues a swept-sphere request. The async blocking check is still a plain ray along the
		/// centre line, so the radius only affects the later physics sweep.
		/// </summary>
		public void requestCastSphere(via.GameObject owner, via.GameObject attackOwner, float radius, via.vec3 start, via.vec3 end, uint type)
		{
			int threadId = via.Thread.CurrentThreadId;
			if (threadId >= via.Thread.MaxThreadId) return;
			var list		= CapsuleList[threadId];
			var request		= new CapsuleRequest();
			request.Capsule		= new via.Capsule(start, end, radius);
			request.Owner		= owner;
			request.AttackOwner	= attackOwner;
			request.BreakType	= type;
			Collision.CollisionSystem.Instance.castRayAsync(request.Result, start, end, Collision.CollisionSystem.Filter.EffectCheckBullet, false);
			list.Add(request);
		}
		public void requestCastSphere(via.GameObject owner, via.GameObject attackOwner, float radius, via.vec3 start, via.vec3 dir, float distance, uint type)
		{
			requestCastSphere(owner, attackOwner, radius, start, start + dir * distance, type);
		}
		/// <summary>
		/// Static; it names the layers first, then sets the collision pairs, then applies them.
		/// </summary>
		public static void setupLayer()
		{
			via.havok.System.setLayerName(Layer.CollideAll , "CollideAll");
			via.havok.System.setLayerName(Layer.CollideNone, "CollideNone");
			via.havok.System.setLayerName(Layer.Dummy02    , "--------------------");
			via.havok.System.setLayerName(Layer.Background , "Background");
			via.havok.System.setLayerName(Layer.Rigidbody  , "Rigidbody");
			via.havok.System.setLayerName(Layer.Ragdoll    , "Ragdoll");
			via.havok.System.setLayerName(Layer.Character  , "Character");
			via.havok.System.setLayerName(Layer.Dummy07    , "--------------------");
			via.havok.System.setLayerName(Layer.ClothAccessory, "ClothAccessory");
			via.havok.System.setLayerName(Layer.ClothProps	 , "ClothProps");
			via.havok.System.setLayerName(Layer.ClothBackground, "ClothBackground");
			via.havok.System.setLayerName(Layer.ClothCharacter, "ClothCharacter");
			via.havok.System.setLayerName(Layer.Dummy12    , "--------------------");
			via.havok.System.setLayerName(Layer.RagdollLive , "RagdollLive");
			via.havok.System.setLayerName(Layer.RagdollDead , "RagdollDead");
			via.havok.System.setLayerName(Layer.Dummy15    , "");
			via.havok.System.setLayerName(Layer.Dummy16    , "");
			via.havok.System.setLayerName(Layer.Dummy17    , "--------------------");
			via.havok.System.setLayerName(Layer.Sound      , "Sound");
			// CollideAll is enabled against all 32 slots, then CollideNone is disabled against all
			// 32. The disable loop runs second, so CollideNone's settings are applied last for the
			// pair the two share.
			for (int i = 0; i < 32; i++)
			{
				via.havok.System.enableLayerCollideBetween(Layer.CollideAll,i);
			}
			for (int i = 0; i < 32; i++)
			{
				via.havok.System.disableLayerCollideBetween(Layer.CollideNone,i);
			}
			// Only the pairs listed here are enabled beyond the CollideAll loop. For example,
			// Character is enabled only with Rigidbody and Ragdoll, and Sound only with
			// Background.
			via.havok.System.enableLayerCollideBetween(Layer.Rigidbody  , Layer.Background);
			via.havok.System.enableLayerCollideBetween(Layer.Rigidbody  , Layer.Rigidbody);

			via.havok.System.enableLayerCollideBetween(Layer.Ragdoll    , Layer.Background);
			via.havok.System.enableLayerCollideBetween(Layer.Ragdoll    , Layer.Rigidbody);
			via.havok.System.enableLayerCollideBetween(Layer.Ragdoll    , Layer.Ragdoll);

			via.havok.System.enableLayerCollideBetween(Layer.RagdollLive,Layer.RagdollLive);
			via.havok.System.enableLayerCollideBetween(Layer.RagdollDead,Layer.Background);
			via.havok.System.enableLayerCollideBetween(Layer.RagdollDead,Layer.Rigidbody);
			via.havok.System.enableLayerCollideBetween(Layer.RagdollDead,Layer.RagdollDead);

			via.havok.System.enableLayerCollideBetween(Layer.Character  , Layer.Rigidbody);
			via.havok.System.enableLayerCollideBetween(Layer.Character  , Layer.Ragdoll);

			via.havok.System.enableLayerCollideBetween(Layer.ClothAccessory	, Layer.ClothBackground);
			via.havok.System.enableLayerCollideBetween(Layer.ClothProps		, Layer.ClothBackground);
			via.havok.System.enableLayerCollideBetween(Layer.ClothProps		, Layer.ClothCharacter);

			via.havok.System.enableLayerCollideBetween(Layer.Sound		, Layer.Background);

			// The engine's own ray and shape casts use the two system layers left unnamed above.
			via.havok.System.CastRayLayer	= Layer.SystemCastRay;
			via.havok.System.CastShapeLayer	= Layer.SystemCastShape;

			// Called after every name and pair change above, so all of them are included when the
			// layers are applied.
			via.havok.System.updateCollisionLayer();
		}
		/// <summary>
		/// Empties every thread's ray list. Each ray is trimmed at its async blocking hit and cast
		/// with AllHits. Every contact whose GameObject has a HavokController gets a Hit through
		/// hitRay.
		/// </summary>
		public void processCastRay()
		{
			var query1	= new via.havok.CastRayQuery();
			for (int i = 0; i < via.Thread.MaxThreadId; i++)
			{
				foreach (var request in LineList[i])
				{
					// Bits 4, 5 and 13 give 16 + 32 + 8192 = 8240, selecting only Rigidbody,
					// Ragdoll and RagdollLive.
					var	filter	= (uint)((1 << Layer.Rigidbody) | (1 << Layer.Ragdoll) | (1 << Layer.RagdollLive));	// ragdollを含む
					var l		= request.Line;
					// とりあえずレイを飛ばす
					var result				= new Collision.CollisionSystem.HitResult();
					// Only the True state moves the end point. A request from (0,0,0) to (0,0,10)
					// that is blocked at (0,0,4) is cast only to (0,0,4).
					var rt					= Collision.CollisionSystem.Instance.castRayAsync(request.Result, ref result);
					if (rt == Collision.CollisionSystem.AsyncCastRayState.True)
					{
						l.p1				= result.Position;
					}
					query1.set(l.p0, l.p1, filter, via.havok.CastRayQuery.Options.AllHits);
					var hit					= via.havok.System.castRay(query1);
					for (uint j = 0; j < hit.NumContactPoint; j++)
					{
						var cp				= hit.getContactPoint(j);
						var rb				= cp.Component;
						if (rb != null)
						{
							var hav		= rb.GameObject.getComponent<HavokController>();
							if (hav != null)
							{
								// Default push is the unit direction of the possibly trimmed
								// segment times 10, sent in mode 0.
								var dir				= MathEx.normalize(l.p1 - l.p0) * 10.0f;
								var vec				= dir;
								uint	mode		= 0;
								// Handlers may replace the default vector using the struck body's
								// mass and position. The velocity handler runs second, so when
								// both are set its vector and mode 1 win.
								if (hav.ImpulseHandler != null)
								{
									int bodyIndex	= cp.BodyIdx;
									float mass		= hav.getMass(bodyIndex);
									via.vec3 pos	= hav.getPosition(bodyIndex);
									vec				= hav.ImpulseHandler.Invoke(mass, pos, rb.GameObject, request.Owner);
									mode			= 0;
								}
								if (hav.VelocityHandler != null)
								{
									int bodyIndex	= cp.BodyIdx;
									float mass		= hav.getMass(bodyIndex);
									via.vec3 pos	= hav.getPosition(bodyIndex);
									vec				= hav.VelocityHandler.Invoke(mass, pos, rb.GameObject, request.Owner);
									mode			= 1;
								}
								// Position is the ray contact point, and AttackGameObject is the
								// request Owner rather than AttackOwner.
								var hit2			= new Hit();
								hit2.Position		= cp.Position;
								hit2.Normal			= cp.Normal;
								hit2.RigidBodyIndex	= cp.BodyIdx;
								hit2.DamageGameObject= rb.GameObject;
								hit2.AttackGameObject= request.Owner;
								hit2.Mode			= mode;
								hit2.Vector			= vec;
								hit2.BreakType		= request.BreakType;
								hav.hitRay(hit2);
							}
						}
					}
				}
				// Each thread slot is cleared after it is walked, so each request is processed
				// once.
				LineList[i].Clear();
			}
		}
		/// <summary>
		/// Same flow as processCastRay, but with a sphere sweep and two visibility rays that can
		/// drop contacts before hitSphere is called.
		/// </summary>
		private void processCastSphere()
		{
			var query1	= new via.havok.CastShapeQuery();
			for (int i = 0; i < via.Thread.MaxThreadId; i++)
			{
				foreach (var request in CapsuleList[i])
				{
					var	filter	= (uint)((1 << Layer.Rigidbody) | (1 << Layer.Ragdoll) | (1 << Layer.RagdollLive));	// ragdollを含む
					var l		= request.Capsule;
					// とりあえず、線を飛ばす
					var result				= new Collision.CollisionSystem.HitResult();
					var rt					= Collision.CollisionSystem.Instance.castRayAsync(request.Result, ref result);
					if (rt == Collision.CollisionSystem.AsyncCastRayState.True)
					{
						l.p1				= result.Position;
					}
					query1.setSphere(new via.Sphere(via.vec3.Zero, l.Radius));			// 球の形
					query1.set(l.p0, l.p1, filter, via.havok.CastShapeQuery.Options.AllHits);	// 球を飛ばす関数を呼ぶ時のパラメータの設定
					// Midpoint of the possibly trimmed path; the first visibility ray starts here.
					via.vec3	cen	= (l.p0 + l.p1) * 0.5f;
					var hit					= via.havok.System.castShape(query1);
					for (uint j = 0; j < hit.NumContactPoint; j++)
					{
						var cp				= hit.getContactPoint(j);	// 衝突点の取得
						var rb				= cp.Component;
						// Contacts without a component, or on the attacker's own object, are
						// skipped.
						if (rb == null || rb.GameObject == request.AttackOwner) continue;
						// A contact becomes a Hit only if both CollisionSystem.castRay checks
						// below return false. If either returns true, the contact is skipped.
						var pos				= cp.Position;
						// レイが通るかチェック
						if (Collision.CollisionSystem.Instance.castRay(cen, pos, Collision.CollisionSystem.Filter.EffectCheckBullet, false))
						{
							// 通れば終わり
							continue;
						}
						// 上からチェック
						var	sp	= request.AttackOwner.Transform.Position;
						// The second ray starts above the attacker, at the higher of the contact
						// height and the attacker's height + 0.3. An attacker at y 1.0 with a
						// contact at y 0.5 gives y 1.3, and a contact at y 2.0 gives y 2.0.
						// AttackOwner must be set for any contact that reaches this point.
						var	sh	= sp.y + 0.3f;	// 高さはこれくらい
						if (pos.y > sh)
						{
							sp.y	= pos.y;
						}
						else
						{
							sp.y	= sh;
						}
						// レイが通るかチェック
						if (Collision.CollisionSystem.Instance.castRay(sp, pos, Collision.CollisionSystem.Filter.EffectCheckBullet, false))
						{
							// 通れば終わり
							continue;
						}
						if (rb != null)
						{
							var hav		= rb.GameObject.getComponent<HavokController>(); 
							if (hav != null)
							{
								// Default vector and handler order match processCastRay, with the
								// velocity handler taking precedence.
								var dir				= MathEx.normalize(l.p1 - l.p0) * 10.0f;
								var vec				= dir;
								uint	mode		= 0;
								if (hav.ImpulseHandler != null)
								{
									int bodyIndex	= cp.BodyIdx;
									float mass		= hav.getMass(bodyIndex);
									via.vec3 hpos	= hav.getPosition(bodyIndex);
									vec				= hav.ImpulseHandler.Invoke(mass, hpos, rb.GameObject, request.Owner);
									mode			= 0;
								}
								if (hav.VelocityHandler != null)
								{
									int bodyIndex	= cp.BodyIdx;
									float mass		= hav.getMass(bodyIndex);
									via.vec3 hpos	= hav.getPosition(bodyIndex);
									vec				= hav.VelocityHandler.Invoke(mass, hpos, rb.GameObject, request.Owner);
									mode			= 1;
								}
								var hit2			= new Hit();
								// Uses the contact point, and the result goes to hitSphere rather
								// than hitRay.
								hit2.Position		= pos;
								hit2.Normal			= cp.Normal;
								hit2.RigidBodyIndex	= cp.BodyIdx;
								hit2.DamageGameObject= rb.GameObject;
								hit2.AttackGameObject= request.Owner;
								hit2.Mode			= mode;
								hit2.Vector			= vec;
								hit2.BreakType		= request.BreakType;
								hav.hitSphere(hit2);
							}
						}
					}
				}
				// Each thread slot is cleared after it is walked, so each request is processed
				// once.
				CapsuleList[i].Clear();
			}
		}
	};
}
