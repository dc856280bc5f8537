// ------------------------------------------------------------------------------
//  <自動生成>
//      このコードはツールによって生成されました。
//      ランタイム バージョン:4.0.30319.34014
//
//      このファイルへの変更は、以下の状況下で不正な動作の原因になったり、
//      コードが再生成されるときに損失したりします。
//  </自動生成>
// ------------------------------------------------------------------------------
namespace app.wwise {
    /// <summary>
    /// Defines 21 uint trigger IDs for SM9059 motion sounds as named constants: engine idle and
    /// engine fast, small water splashes to the front, left, rear and right, fast water splashes to
    /// the front, left and right, and collision, overthrow and mold. Every entry except collision,
    /// overthrow and mold has a matching stop constant with the same suffix, such as
    /// SND_MOT_SM9059_SE_ENGINE_FAST and SND_MOT_STOP_SM9059_SE_ENGINE_FAST. The fast splashes have
    /// no rear entry. The class adds no methods to TRIGGER_BASE, and every member is const, so each
    /// value is compiled into the code that reads it and a changed value takes effect only after
    /// that code is rebuilt.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9059 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SM9059_SE_ENGINE_IDLE
        /// </summary>
        public const uint SND_MOT_SM9059_SE_ENGINE_IDLE = 649602998u;
        
        /// <summary>
        ///   SM9059_SE_WATER_SPLASH_SMALL_FRONT
        /// </summary>
        public const uint SND_MOT_SM9059_SE_WATER_SPLASH_SMALL_FRONT = 2591880302u;
        
        /// <summary>
        ///   SM9059_SE_WATER_SPLASH_SMALL_LEFT
        /// </summary>
        public const uint SND_MOT_SM9059_SE_WATER_SPLASH_SMALL_LEFT = 768757293u;
        
        /// <summary>
        ///   SM9059_SE_WATER_SPLASH_SMALL_REAR
        /// </summary>
        public const uint SND_MOT_SM9059_SE_WATER_SPLASH_SMALL_REAR = 3543533885u;
        
        /// <summary>
        ///   SM9059_SE_WATER_SPLASH_SMALL_RIGHT
        /// </summary>
        public const uint SND_MOT_SM9059_SE_WATER_SPLASH_SMALL_RIGHT = 1607836886u;
        
        /// <summary>
        ///   STOP_SM9059_SE_ENGINE_IDLE
        /// </summary>
        public const uint SND_MOT_STOP_SM9059_SE_ENGINE_IDLE = 1409361539u;
        
        /// <summary>
        ///   STOP_SM9059_SE_WATER_SPLASH_SMALL_FRONT
        /// </summary>
        public const uint SND_MOT_STOP_SM9059_SE_WATER_SPLASH_SMALL_FRONT = 838166009u;
        
        /// <summary>
        ///   STOP_SM9059_SE_WATER_SPLASH_SMALL_LEFT
        /// </summary>
        public const uint SND_MOT_STOP_SM9059_SE_WATER_SPLASH_SMALL_LEFT = 3969298404u;
        
        /// <summary>
        ///   STOP_SM9059_SE_WATER_SPLASH_SMALL_REAR
        /// </summary>
        public const uint SND_MOT_STOP_SM9059_SE_WATER_SPLASH_SMALL_REAR = 1170101647u;
        
        /// <summary>
        ///   STOP_SM9059_SE_WATER_SPLASH_SMALL_RIGHT
        /// </summary>
        public const uint SND_MOT_STOP_SM9059_SE_WATER_SPLASH_SMALL_RIGHT = 4284238494u;
        
        /// <summary>
        ///   FAST
        /// </summary>
        public const uint SND_MOT_SM9059_SE_ENGINE_FAST = 186589735u;
        
        /// <summary>
        ///   STOP
        /// </summary>
        public const uint SND_MOT_STOP_SM9059_SE_ENGINE_FAST = 4238570733u;
        
        /// <summary>
        ///   SM9059_SE_WATER_SPLASH_FAST_FRONT
        /// </summary>
        public const uint SND_MOT_SM9059_SE_WATER_SPLASH_FAST_FRONT = 994128164u;
        
        /// <summary>
        ///   STOP_SM9059_SE_WATER_SPLASH_FAST_FRONT
        /// </summary>
        public const uint SND_MOT_STOP_SM9059_SE_WATER_SPLASH_FAST_FRONT = 1393183772u;
        
        /// <summary>
        ///   SM9059_SE_WATER_SPLASH_FAST_LEFT
        /// </summary>
        public const uint SND_MOT_SM9059_SE_WATER_SPLASH_FAST_LEFT = 1253928754u;
        
        /// <summary>
        ///   STOP_SM9059_SE_WATER_SPLASH_FAST_LEFT
        /// </summary>
        public const uint SND_MOT_STOP_SM9059_SE_WATER_SPLASH_FAST_LEFT = 2880548888u;
        
        /// <summary>
        ///   SM9059_SE_WATER_SPLASH_FAST_RIGHT
        /// </summary>
        public const uint SND_MOT_SM9059_SE_WATER_SPLASH_FAST_RIGHT = 4053463400u;
        
        /// <summary>
        ///   STOP_SM9059_SE_WATER_SPLASH_FAST_RIGHT
        /// </summary>
        public const uint SND_MOT_STOP_SM9059_SE_WATER_SPLASH_FAST_RIGHT = 2123894656u;
        
        /// <summary>
        ///   SM9059_SE_COLLISION
        /// </summary>
        public const uint SND_MOT_SM9059_SE_COLLISION = 1722035218u;
        
        /// <summary>
        ///   SM9059_SE_OVERTHROW
        /// </summary>
        public const uint SND_MOT_SM9059_SE_OVERTHROW = 2324062708u;
        
        /// <summary>
        ///   SM9059_SE_MOLD
        /// </summary>
        public const uint SND_MOT_SM9059_SE_MOLD = 977073833u;
    }
}
