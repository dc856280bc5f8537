/*
 * Builds fixed MotionGroupID values for two sets, em3600Test and em4000, each one made once from a
 * Guid and two integers and kept in a static readonly field. Within each class, every field is
 * also gathered in declaration order into an AllIDs array, so callers can name a single value or
 * loop over the whole set. The arrays rely on C# running static field initializers from top to
 * bottom, which is why each AllIDs comes last in its class. Nearly every entry passes 0 for both
 * integers; the exceptions are the two _Right entries in em3600Test, which reuse the Guid of their
 * _Left partner and pass 1 as the second number.
 */
#nullable enable
using System;

namespace app.MotionGroupIDList {
  /// <summary>
  /// Holds 15 MotionGroupID values plus an AllIDs array of those same 15, listed in the order they
  /// are declared. The type initializer builds all of them once, before any static member of the
  /// class is first read, and readonly stops any field from being reassigned after that.
  /// </summary>
  public class em3600Test {
    /// <summary>
    /// Each entry passes a Guid parsed from a fixed string, then two integers, to the MotionGroupID
    /// constructor. Here both integers are 0, and the entries that follow use the same pattern
    /// unless stated otherwise. A malformed Guid string would make the Guid constructor throw a
    /// FormatException while the type initializer runs, so the whole class would fail to load on
    /// first use.
    /// </summary>
    public static readonly MotionGroupID Climb = new(new Guid("89ae744f-a6a4-46f3-9771-1b673724ef1a"), 0, 0);
    public static readonly MotionGroupID Dead = new(new Guid("fa6d1889-7f55-4e4f-ba74-fae2b7f3161d"), 0, 0);
    public static readonly MotionGroupID Descend = new(new Guid("afb0beb7-406c-4d4c-9327-f2d1455c6691"), 0, 0);
    public static readonly MotionGroupID FourLegDamage = new(new Guid("0165855f-06dc-452b-b7ae-c598f278a24d"), 0, 0);
    public static readonly MotionGroupID FourLegEnd = new(new Guid("dd95bda6-7b3a-4f82-9a3a-edfcfff78d42"), 0, 0);
    public static readonly MotionGroupID FourLegIdle = new(new Guid("b2e349d1-f43e-4e84-99a8-c76f47b63b64"), 0, 0);
    /// <summary>
    /// FourLegMove_Left and the next line share one Guid and differ only in the second integer:
    /// (3a0083da-…, 0, 0) for Left and (same Guid, 1, 0) for Right. Code that tells the two apart
    /// must therefore compare that second number, not just the Guid.
    /// </summary>
    public static readonly MotionGroupID FourLegMove_Left = new(new Guid("3a0083da-a20b-4884-8bd6-9033438e8652"), 0, 0);
    /// <summary>
    /// This is one of only two entries in the document whose second integer is 1. Every other entry
    /// passes 0, and the third integer is 0 everywhere.
    /// </summary>
    public static readonly MotionGroupID FourLegMove_Right = new(new Guid("3a0083da-a20b-4884-8bd6-9033438e8652"), 1, 0);
    public static readonly MotionGroupID FourLegStart = new(new Guid("054d744d-2dfd-490f-90e2-7fef74acf27e"), 0, 0);
    public static readonly MotionGroupID LPunch = new(new Guid("3588e291-c6f6-4e8d-91e9-94f9f39dbc43"), 0, 0);
    public static readonly MotionGroupID RPunch = new(new Guid("664418c0-0fda-4a59-a853-eeb5bc85198b"), 0, 0);
    public static readonly MotionGroupID TwoLegDamage = new(new Guid("ed881f4b-73a2-4253-9e32-5c2fff2251b8"), 0, 0);
    public static readonly MotionGroupID TwoLegIdle = new(new Guid("b5edcc90-d525-40a2-b59e-6eaa4d19a244"), 0, 0);
    /// <summary>
    /// Same pairing as the four-leg move entries: TwoLegMove_Left passes (e45263c3-…, 0, 0), and
    /// TwoLegMove_Right on the next line reuses that Guid with 1 as the second number.
    /// </summary>
    public static readonly MotionGroupID TwoLegMove_Left = new(new Guid("e45263c3-9b60-40c8-80ec-c67a905036d0"), 0, 0);
    public static readonly MotionGroupID TwoLegMove_Right = new(new Guid("e45263c3-9b60-40c8-80ec-c67a905036d0"), 1, 0);
    /// <summary>
    /// Must stay below every field it lists. Static initializers run in textual order, so if this
    /// line were placed above them, the array would capture each field's default value instead of
    /// the constructed MotionGroupID. It lists the 15 fields in declaration order, so Climb is at
    /// index 0 and TwoLegMove_Right is at index 14. A new field is included only if it is also
    /// added to this initializer.
    /// </summary>
    public static readonly MotionGroupID[] AllIDs = new[] { Climb, Dead, Descend, FourLegDamage, FourLegEnd, FourLegIdle, FourLegMove_Left, FourLegMove_Right, FourLegStart, LPunch, RPunch, TwoLegDamage, TwoLegIdle, TwoLegMove_Left, TwoLegMove_Right };
  }

  /// <summary>
  /// Holds 109 MotionGroupID values, declared in alphabetical order by name, plus an AllIDs array
  /// that repeats them in the same order. Every entry passes 0 for both integers, so within this
  /// class the Guid alone tells entries apart. As in em3600Test, all fields are built once by the
  /// type initializer on first access to the class.
  /// </summary>
  public class em4000 {
    /// <summary>
    /// First of 15 consecutive Appear… entries. Each has its own Guid, so none of them share a
    /// value the way the _Left/_Right pairs in em3600Test do.
    /// </summary>
    public static readonly MotionGroupID AppearCeilingV2 = new(new Guid("13b38052-f989-49f5-9a62-e40aa8b38381"), 0, 0);
    public static readonly MotionGroupID AppearCorpseLanding = new(new Guid("dcd32652-6fc5-4489-b2e5-68c0857eafd5"), 0, 0);
    public static readonly MotionGroupID AppearCorpseStart = new(new Guid("d82ea037-72ca-4e8b-a12e-b69774d74df1"), 0, 0);
    public static readonly MotionGroupID AppearCrawlLowV2 = new(new Guid("d044f814-d3b6-4411-9c34-a81965511f47"), 0, 0);
    public static readonly MotionGroupID AppearCrawlMiddleV2 = new(new Guid("72c7eebc-1a10-4baa-a9a9-decba679b22c"), 0, 0);
    public static readonly MotionGroupID AppearFirst = new(new Guid("915ddd3f-c07a-4994-a765-e887c713a21c"), 0, 0);
    public static readonly MotionGroupID AppearFirstStay = new(new Guid("cc3e5a56-fee6-48ba-a2b4-02618f8c85c1"), 0, 0);
    public static readonly MotionGroupID AppearFromGround = new(new Guid("8eef3e23-c3af-448b-9c8e-97823ac12179"), 0, 0);
    public static readonly MotionGroupID AppearLowV2 = new(new Guid("f434913e-e0d2-4a91-b426-6ace166aad0d"), 0, 0);
    public static readonly MotionGroupID AppearMiddleV2 = new(new Guid("4521c552-9ce0-443b-a0cb-761cc44baaef"), 0, 0);
    public static readonly MotionGroupID AppearMiddleV4 = new(new Guid("4bd1d7cd-682f-4133-a56c-341fd2f1187e"), 0, 0);
    public static readonly MotionGroupID AppearMimicry = new(new Guid("d764f62a-1142-45fd-aa57-e283f0f99b12"), 0, 0);
    public static readonly MotionGroupID AppearMorgueV1 = new(new Guid("85c5c240-ed03-4a2e-999f-7bf1124bfcaa"), 0, 0);
    public static readonly MotionGroupID AppearStand = new(new Guid("9f6aac6a-68f6-4096-98b3-20349ef52415"), 0, 0);
    public static readonly MotionGroupID AppearSummon = new(new Guid("9603d805-ed85-4261-9807-c46d07122581"), 0, 0);
    public static readonly MotionGroupID BiteCrawl = new(new Guid("0f880028-6f29-4231-8cab-ea3db002317e"), 0, 0);
    public static readonly MotionGroupID BiteTry = new(new Guid("6c41446e-ed9e-445c-b17a-d7692c566787"), 0, 0);
    public static readonly MotionGroupID BlownAwayFaceDownEndForDown = new(new Guid("e575781a-c937-4e4d-867c-329d64a7bf36"), 0, 0);
    public static readonly MotionGroupID BlownAwayFaceDownForDown = new(new Guid("b6c239fa-58bd-4567-a827-21bd231a5933"), 0, 0);
    public static readonly MotionGroupID BlownAwayFaceUpEndForDown = new(new Guid("b816a2ad-39ec-4d8a-9490-412822a51e68"), 0, 0);
    public static readonly MotionGroupID BlownAwayFaceUpForDown = new(new Guid("b88da8ea-1352-483d-ad4c-cf4a65eb3267"), 0, 0);
    public static readonly MotionGroupID ChanceCounter = new(new Guid("c2d819b1-f3a4-401f-aac3-ccf70496fe1f"), 0, 0);
    public static readonly MotionGroupID ChanceCounterStandup = new(new Guid("0ec1b467-fd71-49b3-8795-329899566c42"), 0, 0);
    /// <summary>
    /// Has the same name as em3600Test.Climb but a different Guid, so the two are different values.
    /// A name shared across the two classes must always be qualified with its class to pick the
    /// intended Guid.
    /// </summary>
    public static readonly MotionGroupID Climb = new(new Guid("16179f13-6c8f-4c08-a9c1-2d2d9d1d3d0a"), 0, 0);
    public static readonly MotionGroupID CrawlDamage = new(new Guid("4d9fc5ad-4e5d-498a-be47-9c827c304a27"), 0, 0);
    public static readonly MotionGroupID CrawlDamageBlownAway = new(new Guid("c74598f5-9441-4299-bd6d-df83f8261641"), 0, 0);
    public static readonly MotionGroupID CrawlDamageBlownAwayEnd = new(new Guid("74381b1c-7261-493f-ab68-5a51d5f3b12f"), 0, 0);
    public static readonly MotionGroupID CrawlDead = new(new Guid("66ecc046-f373-4dcc-92fd-1396ecbe981a"), 0, 0);
    public static readonly MotionGroupID CrawlStandup = new(new Guid("dece0411-fe88-4e13-b9d8-c0f2da032c29"), 0, 0);
    public static readonly MotionGroupID CrawlStrikeCombo = new(new Guid("7910f3fa-4885-42a5-bb40-b43a34d0fa49"), 0, 0);
    public static readonly MotionGroupID CrawlStrikeInterval = new(new Guid("e279cbdd-291c-4c49-9b19-deb4e256bbf4"), 0, 0);
    public static readonly MotionGroupID CrawlStrikeL = new(new Guid("f28bb536-6f4c-472b-9526-0c2b061638bc"), 0, 0);
    public static readonly MotionGroupID CrawlStrikeR = new(new Guid("ce055716-5541-4d73-82be-88ca763ad770"), 0, 0);
    public static readonly MotionGroupID CrawlWalk = new(new Guid("997cf552-eaae-4534-922e-fb2b7409afc6"), 0, 0);
    public static readonly MotionGroupID CrawlWalkEnd = new(new Guid("14226140-cd87-4216-89bb-1197729ddb1a"), 0, 0);
    public static readonly MotionGroupID CrawlWalkInterval = new(new Guid("9014eb74-520b-4c38-8cd7-3a2cc96c93eb"), 0, 0);
    public static readonly MotionGroupID DamageBlownAway = new(new Guid("03b37a9f-dd97-4f60-8bc5-af8f77592704"), 0, 0);
    public static readonly MotionGroupID DamageBlownAwayEnd = new(new Guid("fb8524f6-2e3b-4fbd-8775-0326b082ab40"), 0, 0);
    public static readonly MotionGroupID DamageCancelBackhand = new(new Guid("8ce03057-ed9a-46c7-ab59-e892a6f2ca91"), 0, 0);
    public static readonly MotionGroupID DamageCancelMove = new(new Guid("fd785e69-fff4-40e7-8204-5b690b55d1ad"), 0, 0);
    public static readonly MotionGroupID DamageCancelStrike = new(new Guid("ad149a32-a0b2-400b-991a-b3c37152d703"), 0, 0);
    public static readonly MotionGroupID DamageForDown = new(new Guid("cd4419ab-1f62-4509-96d0-1e561335e14c"), 0, 0);
    /// <summary>
    /// Like Climb, Dead also exists in em3600Test with a different Guid, so em4000.Dead and
    /// em3600Test.Dead are not interchangeable.
    /// </summary>
    public static readonly MotionGroupID Dead = new(new Guid("0b75a5fa-2f90-40e7-af1e-a0f9e621dc4e"), 0, 0);
    public static readonly MotionGroupID DeadBlownAwayEnd = new(new Guid("fe00ee5e-435a-4e87-8e2b-6539509997ed"), 0, 0);
    public static readonly MotionGroupID DeadBlownAwayStart = new(new Guid("662f5466-edf3-4dd2-8c2b-6103aaeb606f"), 0, 0);
    public static readonly MotionGroupID DeadForDown = new(new Guid("1fa84a0a-73dd-46c6-80be-5ae277d89390"), 0, 0);
    public static readonly MotionGroupID Dodge = new(new Guid("f4a93657-b19e-4862-9927-7a1eb28282b0"), 0, 0);
    public static readonly MotionGroupID DodgeCancelMove = new(new Guid("7c16304f-cfb4-4439-9951-bdb733a65864"), 0, 0);
    public static readonly MotionGroupID DodgeCancelStrike = new(new Guid("30236270-936c-4a22-80d2-12e827030091"), 0, 0);
    public static readonly MotionGroupID ExtraWait = new(new Guid("f1b53ed8-d0bd-4bfd-9503-02d4d3a3aa24"), 0, 0);
    public static readonly MotionGroupID Falling = new(new Guid("4bdc38fe-158e-43e2-a74f-d5f3091c2c9f"), 0, 0);
    public static readonly MotionGroupID FallingCrawl = new(new Guid("ad93abb3-a078-48e5-9bd6-f3cd54614b55"), 0, 0);
    public static readonly MotionGroupID Idle = new(new Guid("db4dae0d-40f4-4910-8a84-29ccd59ce2cd"), 0, 0);
    public static readonly MotionGroupID IdleTurn = new(new Guid("8944f58c-9201-4cd9-8dac-d0f24e875e53"), 0, 0);
    public static readonly MotionGroupID Jog = new(new Guid("4962ccb7-09ee-42b5-a339-e0cc628ad112"), 0, 0);
    public static readonly MotionGroupID JogEnd = new(new Guid("84027ca8-af4b-40c2-b570-8eb69fcbeb7a"), 0, 0);
    public static readonly MotionGroupID Landing = new(new Guid("a698b366-1c58-488c-adad-d2db9a95fa02"), 0, 0);
    public static readonly MotionGroupID LandingCrawl = new(new Guid("4c1eaf7f-aa74-42e4-b23f-fe56d13b2ce7"), 0, 0);
    /// <summary>
    /// The Lost… entries cover each of the four limbs, each with its own Guid for every listed
    /// pose. Only the legs have FaceDown, FaceUp and FaceUpStart variants, while the arms have only
    /// Crawl and Stand.
    /// </summary>
    public static readonly MotionGroupID LostLeftArmAtCrawl = new(new Guid("a8e86fa3-d183-4c34-9aba-43a65e7a589b"), 0, 0);
    public static readonly MotionGroupID LostLeftArmAtStand = new(new Guid("8e52f9d4-32f2-4d71-9195-b0723a528cc4"), 0, 0);
    public static readonly MotionGroupID LostLeftLegAtCrawl = new(new Guid("f1d897eb-b056-4307-abcb-afe6355bdb5c"), 0, 0);
    public static readonly MotionGroupID LostLeftLegAtFaceDown = new(new Guid("c76b86ab-bf13-41e1-aeb2-4ec258ee888e"), 0, 0);
    public static readonly MotionGroupID LostLeftLegAtFaceUp = new(new Guid("44e52430-41ce-4228-ae27-02b4f4629479"), 0, 0);
    public static readonly MotionGroupID LostLeftLegAtFaceUpStart = new(new Guid("26b6cd51-4f10-485b-8029-708a7ea9b4a9"), 0, 0);
    public static readonly MotionGroupID LostLeftLegAtStand = new(new Guid("d0e1259e-c54d-49af-ada2-a04f3cbe402b"), 0, 0);
    public static readonly MotionGroupID LostPartsStandup = new(new Guid("1fd3e6de-6b86-4358-af48-54414f61f754"), 0, 0);
    public static readonly MotionGroupID LostRightArmAtCrawl = new(new Guid("e3a58b8f-fc1d-4e3b-9a5f-dfc3c6ad6dcb"), 0, 0);
    public static readonly MotionGroupID LostRightArmAtStand = new(new Guid("ccb5a585-654d-4a3c-98d3-c1fd01403867"), 0, 0);
    public static readonly MotionGroupID LostRightLegAtCrawl = new(new Guid("bad60f82-585e-4c11-9d52-4148a43618e2"), 0, 0);
    public static readonly MotionGroupID LostRightLegAtFaceDown = new(new Guid("92cdb0e0-3de3-44cf-860b-dfe96707dcfc"), 0, 0);
    public static readonly MotionGroupID LostRightLegAtFaceUp = new(new Guid("ae90e2a0-9e68-4403-a438-92cb60e865e7"), 0, 0);
    public static readonly MotionGroupID LostRightLegAtFaceUpStart = new(new Guid("7f944ddd-43f0-40fc-90e1-49f231b72b06"), 0, 0);
    public static readonly MotionGroupID LostRightLegAtStand = new(new Guid("7ba3755d-73e8-41e1-b551-a67171a4b872"), 0, 0);
    public static readonly MotionGroupID Mimicry = new(new Guid("9361d67d-cd7f-47ae-a2ff-64f5aa2a5f73"), 0, 0);
    public static readonly MotionGroupID Mouth = new(new Guid("ceb1436c-8f2c-4ea4-a857-dec81f757424"), 0, 0);
    public static readonly MotionGroupID MouthJump = new(new Guid("b4fc6ab8-8306-4771-a754-a4e6de465f50"), 0, 0);
    public static readonly MotionGroupID MoveWaitTurn = new(new Guid("4f436edc-caea-442f-9ca9-caa4dae36e61"), 0, 0);
    public static readonly MotionGroupID NearBiteTry = new(new Guid("312508c8-56d8-4a9e-b6ef-f91ecaa02957"), 0, 0);
    public static readonly MotionGroupID Notice = new(new Guid("23bd0f8d-44f0-405d-9a1d-32ec3ac41803"), 0, 0);
    public static readonly MotionGroupID ResumeFromFloor = new(new Guid("c6ce4706-8a95-4997-baa3-faa83feb1fec"), 0, 0);
    public static readonly MotionGroupID Shout = new(new Guid("9a8e0baa-aa1a-4ab7-86b4-26b92b4c4fb5"), 0, 0);
    public static readonly MotionGroupID ShoutWait = new(new Guid("3483f03a-05a2-4104-9384-62aa38ef4496"), 0, 0);
    public static readonly MotionGroupID Slash = new(new Guid("9ce53d48-be62-44cd-96b6-54fa9241d395"), 0, 0);
    public static readonly MotionGroupID SlashPursuit = new(new Guid("a3f439f6-ca1c-47d6-a8cb-9433f1bea3e4"), 0, 0);
    public static readonly MotionGroupID SlashTry = new(new Guid("4a716303-6a26-45c3-a629-19924b28f4c4"), 0, 0);
    /// <summary>
    /// The SlipAcid… entries come in pairs, a base entry followed by a matching …End entry with its
    /// own Guid, for Crawl, DownFaceDown, DownFaceUp and Stand. SlipFireCrawl, a few lines below,
    /// has no …End partner in this class.
    /// </summary>
    public static readonly MotionGroupID SlipAcidCrawl = new(new Guid("381b8cf2-208f-469f-9cd5-77776ebcb609"), 0, 0);
    public static readonly MotionGroupID SlipAcidCrawlEnd = new(new Guid("326c7835-d2b4-44ca-801e-6943643998c5"), 0, 0);
    public static readonly MotionGroupID SlipAcidDownFaceDown = new(new Guid("912501a0-a551-4ce3-a52d-82ded6e0f096"), 0, 0);
    public static readonly MotionGroupID SlipAcidDownFaceDownEnd = new(new Guid("94f2c1cd-b3f1-4333-b20f-b3d98840d5ad"), 0, 0);
    public static readonly MotionGroupID SlipAcidDownFaceUp = new(new Guid("8208d8f1-72bc-4c55-b04b-d0cad11601c9"), 0, 0);
    public static readonly MotionGroupID SlipAcidDownFaceUpEnd = new(new Guid("3423f1a5-ac5f-48f7-ad53-2f4290e7f657"), 0, 0);
    public static readonly MotionGroupID SlipAcidStand = new(new Guid("04d476a8-eb6d-400c-af52-278fc8659ece"), 0, 0);
    public static readonly MotionGroupID SlipAcidStandEnd = new(new Guid("e8cb5200-6956-4922-becd-e154e4c2347d"), 0, 0);
    public static readonly MotionGroupID SlipFireCrawl = new(new Guid("d726f04a-a9bf-46e5-ae0a-24961d663fa8"), 0, 0);
    public static readonly MotionGroupID Standup = new(new Guid("4dc78889-ebea-4ae7-b000-d2b646a51b25"), 0, 0);
    public static readonly MotionGroupID StandupForDamage = new(new Guid("642eeb6d-58dd-4b86-9eca-1a5e22a2ac45"), 0, 0);
    public static readonly MotionGroupID StrikeBackStep = new(new Guid("2fbcda31-1992-40d2-8afd-71d5e9ab9490"), 0, 0);
    public static readonly MotionGroupID StrikeForBack = new(new Guid("d4432b32-9fe2-48b8-8a84-0eb4a8e288f4"), 0, 0);
    public static readonly MotionGroupID StrikeGuard = new(new Guid("1d81f5b1-4fb9-4baa-b934-c49562d85038"), 0, 0);
    public static readonly MotionGroupID StrikeL = new(new Guid("a3bd056e-e562-4535-86e7-1924868e68f2"), 0, 0);
    public static readonly MotionGroupID StrikeR = new(new Guid("118371cc-a13b-44a1-b34e-dc702059dabd"), 0, 0);
    public static readonly MotionGroupID StrikeUpper = new(new Guid("18754212-ad58-459d-b9b7-03b1420130be"), 0, 0);
    public static readonly MotionGroupID SuspendToFloor = new(new Guid("2e8f50e2-f572-4b3b-9ea1-6fdb881f07bf"), 0, 0);
    public static readonly MotionGroupID Threat = new(new Guid("a6836bf8-260e-49cc-9158-f0e7c94c44ed"), 0, 0);
    public static readonly MotionGroupID Thrust = new(new Guid("f0137f5a-84ed-42a5-8035-96bb218b4551"), 0, 0);
    public static readonly MotionGroupID Walk = new(new Guid("80c212ba-fe95-4d14-a1d2-86101ae5ccbd"), 0, 0);
    public static readonly MotionGroupID WalkEnd = new(new Guid("7f83536f-bc23-4846-8a17-f02c1bacc2c1"), 0, 0);
    public static readonly MotionGroupID WarpEnd = new(new Guid("e2a8a91c-c49b-4021-bd79-561243220b3a"), 0, 0);
    public static readonly MotionGroupID WarpStart = new(new Guid("48c5c224-0d4b-4e51-9c19-3c0d5b778d81"), 0, 0);
    /// <summary>
    /// Must remain the last member of the class for the same initialization-order reason as
    /// em3600Test.AllIDs. It lists all 109 fields in declaration order, from AppearCeilingV2 at
    /// index 0 to WarpStart at index 108, so an index into this array shifts whenever a field is
    /// inserted into the initializer ahead of it.
    /// </summary>
    public static readonly MotionGroupID[] AllIDs = new[] { AppearCeilingV2, AppearCorpseLanding, AppearCorpseStart, AppearCrawlLowV2, AppearCrawlMiddleV2, AppearFirst, AppearFirstStay, AppearFromGround, AppearLowV2, AppearMiddleV2, AppearMiddleV4, AppearMimicry, AppearMorgueV1, AppearStand, AppearSummon, BiteCrawl, BiteTry, BlownAwayFaceDownEndForDown, BlownAwayFaceDownForDown, BlownAwayFaceUpEndForDown, BlownAwayFaceUpForDown, ChanceCounter, ChanceCounterStandup, Climb, CrawlDamage, CrawlDamageBlownAway, CrawlDamageBlownAwayEnd, CrawlDead, CrawlStandup, CrawlStrikeCombo, CrawlStrikeInterval, CrawlStrikeL, CrawlStrikeR, CrawlWalk, CrawlWalkEnd, CrawlWalkInterval, DamageBlownAway, DamageBlownAwayEnd, DamageCancelBackhand, DamageCancelMove, DamageCancelStrike, DamageForDown, Dead, DeadBlownAwayEnd, DeadBlownAwayStart, DeadForDown, Dodge, DodgeCancelMove, DodgeCancelStrike, ExtraWait, Falling, FallingCrawl, Idle, IdleTurn, Jog, JogEnd, Landing, LandingCrawl, LostLeftArmAtCrawl, LostLeftArmAtStand, LostLeftLegAtCrawl, LostLeftLegAtFaceDown, LostLeftLegAtFaceUp, LostLeftLegAtFaceUpStart, LostLeftLegAtStand, LostPartsStandup, LostRightArmAtCrawl, LostRightArmAtStand, LostRightLegAtCrawl, LostRightLegAtFaceDown, LostRightLegAtFaceUp, LostRightLegAtFaceUpStart, LostRightLegAtStand, Mimicry, Mouth, MouthJump, MoveWaitTurn, NearBiteTry, Notice, ResumeFromFloor, Shout, ShoutWait, Slash, SlashPursuit, SlashTry, SlipAcidCrawl, SlipAcidCrawlEnd, SlipAcidDownFaceDown, SlipAcidDownFaceDownEnd, SlipAcidDownFaceUp, SlipAcidDownFaceUpEnd, SlipAcidStand, SlipAcidStandEnd, SlipFireCrawl, Standup, StandupForDamage, StrikeBackStep, StrikeForBack, StrikeGuard, StrikeL, StrikeR, StrikeUpper, SuspendToFloor, Threat, Thrust, Walk, WalkEnd, WarpEnd, WarpStart };
  }
}
