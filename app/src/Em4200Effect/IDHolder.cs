/*
 * Maps each IDAlias to a fixed EffectID through a static dictionary. getID is the only public
 * entry: it returns the mapped pair, or EffectID(0, 0) for an alias with no entry. That fallback
 * has the same numbers as Explosion, so a caller cannot tell a missing alias from Explosion by
 * value.
 */
using System.Collections.Generic;
using via;
using app;
namespace Em4200Effect
{
	public class IDHolder
	{
		public static EffectID getID( IDAlias alias )
		{
			if( !Units.ContainsKey( alias ) )
			{
				return new EffectID( 0, 0 );
			}
			return Units[ alias ];
		}

		/// <summary>
		/// The first number groups the entries: 0 for most, 1 for the vertical and horizontal
		/// splashes, and 2 for the FromSequence splashes.
		/// </summary>
		static readonly EffectID Explosion				= new EffectID( 0, 0 );
		static readonly EffectID Splash					= new EffectID( 0, 1 );
		static readonly EffectID VerticalSplash			= new EffectID( 1, 0 );
		static readonly EffectID HorizontalSplash		= new EffectID( 1, 1 );
		static readonly EffectID LostHead				= new EffectID( 0, 2 );
		static readonly EffectID LostLeftArm			= new EffectID( 0, 4 );
		static readonly EffectID LostRightArm			= new EffectID( 0, 3 );
		static readonly EffectID LostLeftLeg			= new EffectID( 0, 6 );
		static readonly EffectID LostRightLeg			= new EffectID( 0, 5 );
		static readonly EffectID StandSplashFromSequence		= new EffectID( 2, 0 );
		static readonly EffectID WalkSplashFromSequence			= new EffectID( 2, 1 );
		static readonly EffectID CrawlSplashFromSequence		= new EffectID( 2, 2 );
		static readonly EffectID SimpleSplashFromSequence		= new EffectID( 2, 3 );
		static readonly EffectID GrappleSplashFromSequence		= new EffectID( 2, 4 );
		static readonly EffectID SelfSplashFromSequence			= new EffectID( 2, 5 );
		/// <summary>
		/// Must stay below the fields: static initializers run in textual order, so a dictionary
		/// placed above them would store their default values.
		/// </summary>
		static readonly Dictionary<IDAlias, EffectID> Units = new Dictionary<IDAlias, EffectID>()
		{
			{ IDAlias.Explosion				, Explosion },
			{ IDAlias.Splash				, Splash },

			{ IDAlias.VerticalSplash		, VerticalSplash },
			{ IDAlias.HorizontalSplash		, HorizontalSplash },
			{ IDAlias.LostHead				, LostHead },
			{ IDAlias.LostLeftArm			, LostLeftArm },
			{ IDAlias.LostRightArm			, LostRightArm },
			{ IDAlias.LostLeftLeg			, LostLeftLeg },
			{ IDAlias.LostRightLeg			, LostRightLeg },
			{ IDAlias.StandSplashFromSequence	, StandSplashFromSequence },
			{ IDAlias.WalkSplashFromSequence	, WalkSplashFromSequence },
			{ IDAlias.CrawlSplashFromSequence	, CrawlSplashFromSequence },
			{ IDAlias.SimpleSplashFromSequence	, SimpleSplashFromSequence },
			{ IDAlias.GrappleSplashFromSequence	, GrappleSplashFromSequence },
			{ IDAlias.SelfSplashFromSequence	, SelfSplashFromSequence },
		};
	}
}
