/*
 * Publishes the platform presence status as a chapter message plus a difficulty message, localized
 * for each language in LanguageList. setStatement overloads only record the wanted values.
 * doUpdate then runs a step machine, Idle → Setup → SetupWaiting → Requested → RequestWaiting →
 * Idle, and polls npPresence before writing and again after. A write starts only when both values
 * have messages and the pair differs from the last pair written, so setting the same values again
 * does nothing.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using via.attribute;

namespace app
{
    /// <summary>
    /// ステータスを更新する
    /// </summary>
    [DescriptionAttribute("Richpresence")]
    [MenuCategory("Behavior/System/")]
    [UpdateOrder(120)]
    public class Richpresence : SingletonBehavior<Richpresence>
    {
        #region parameter or property
        /// <summary>
        /// Language
        /// </summary>
        public static readonly Dictionary<Language, string> LanguageList = new Dictionary<Language, string>
        {
            { Language.Japanese,  "ja"    },
            { Language.English,   "en"    },
            { Language.French,    "fr"    },
            { Language.Italian,   "it"    },
            { Language.German,    "de"    },
            { Language.Spanish,   "es"    },
            { Language.Russian,   "ru"    },
            { Language.Poland,    "pl"    },
            { Language.Portuguese,"pt"    },
            { Language.Chinese_Tw,"zh-TW" },
            { Language.Chinese_Cn,"zh-CN" },
            { Language.Arabia,    "ar"    },
            { Language.Korean,    "ko"    },
        };
        #endregion

        #region Dict Message
        /// <summary>
        /// 難易度に対応するメッセージ
        /// </summary>
        public static readonly Dictionary<ContextType, Guid> DictContext = new Dictionary<ContextType, Guid>
        {
            { ContextType.Easy,   MsgID.RichPresence_C_000 }, //!< 難易度 易
            { ContextType.Normal, MsgID.RichPresence_C_001 }, //!< 難易度 普
            { ContextType.Hard,   MsgID.RichPresence_C_002 }, //!< 難易度 難
        };

        /// <summary>
        /// チャプターに対応するメッセージ
        /// </summary>
        public static readonly Dictionary<ProgressType, Guid> DictProgress = new Dictionary<ProgressType, Guid>
        {
            { ProgressType.Chapter0,   MsgID.RichPresence_B_000 }, //!< チャプター0 序章
            { ProgressType.Chapter1,   MsgID.RichPresence_B_001 }, //!< チャプター1 チュートリアル
            { ProgressType.Chapter3,   MsgID.RichPresence_B_002 }, //!< チャプター3 浮遊城
            { ProgressType.Chapter4,   MsgID.RichPresence_B_003 }, //!< チャプター4 コアルーム
            { ProgressType.Extra,      MsgID.RichPresence_B_004 }, //!< 特殊
        };
        #endregion

        #region Context Type
        /// <summary>
        /// Easy, Normal and Hard are the DictContext keys; Invalid has no entry, so it keeps
        /// doUpdate from starting a request.
        /// </summary>
        public enum ContextType
        {
            Easy = 0,
            Normal,
            Hard,
            Invalid = -1, //!< エラー
        }
        #endregion

        #region Process Type
        /// <summary>
        /// doUpdate advances through these values in declaration order, at most one step per frame.
        /// </summary>
        public enum ProcessType
        {
            Idle = 0, //!< 待機
            Setup, //!< StatementID作成
            SetupWaiting, //!< StatementID作成待ち
            Requested,
            RequestWaiting,
        }
        #endregion
        
        #region Progress Type
        /// <summary>
        /// プログレスの識別子
        /// </summary>
        public enum ProgressType
        {
            Chapter0 = 0, //!< チャプター0
            Chapter1, //!< チャプター1
            /// <summary>
            /// Values are sequential, so Chapter3 is 2 and Chapter4 is 3; a cast value is not the
            /// chapter number.
            /// </summary>
            Chapter3, //!< チャプター3
            Chapter4, //!< チャプター4
            Extra, //!< 特殊
            /// <summary>
            /// Invalid has no DictProgress entry and blocks requests, just like
            /// ContextType.Invalid.
            /// </summary>
            Invalid = -1, //!< エラー
        }
        #endregion

        #region Preoperty
        /// <summary>
        /// Set latest Context Type
        /// </summary>
        ContextType latestContextType { get; set; } // I/F Setter/Getter

        /// <summary>
        /// Set next Context Type
        /// </summary>
        ContextType newContextType { get; set; } // I/F Setter/Getter

        /// <summary>
        /// Set latest Progress Type
        /// </summary>
        ProgressType latestProgressType { get; set; } // I/F Setter/Getter

        /// <summary>
        /// Set next Progress Type
        /// </summary>
        ProgressType newProgressType { get; set; } // I/F Setter/Getter

        /// <summary>
        /// Step of the request
        /// </summary>
        ProcessType processType { get; set; }

        /// <summary>
        /// Status to write
        /// </summary>
        via.network.Native.NpPresenceStatus status;

        void outputDebugString(string message)
        {
        }
        #endregion

        #region protected
        /// <summary>
        /// Overriding doAwake
        /// </summary>
        protected override void doAwake()
        {
            // Call super.doAwake()
            base.doAwake();

            // Initialize the context
            newContextType = ContextType.Invalid;
            // With every value Invalid, nothing is written until both a context and a progress
            // have been set.
            newProgressType = ProgressType.Invalid;
            latestContextType = ContextType.Invalid;
            latestProgressType = ProgressType.Invalid;
        }

        /// <summary>
        /// Overriding doStart
        /// </summary>
        protected override void doStart()
        {
            // Call super.doStart()
            base.doStart();

            // Initialize the context
            newContextType = ContextType.Invalid;
            // Only the wanted values are reset here; the latest values set in doAwake are kept.
            newProgressType = ProgressType.Invalid;
        }

        /// <summary>
        /// Overriding doOnDestroy
        /// </summary>
        protected override void doOnDestroy()
        {
        }


        /// <summary>
        /// Overriding doUpdate
        /// </summary>
        protected override void doUpdate()
        {
            // Call super.doUpdate()
            base.doUpdate();

            // Each case handles one step and moves to the next, so a full write takes several
            // frames.
            switch (processType)
            {
                case ProcessType.Idle:
                    // Invalid has no message: request once both are set and one differs from the latest
                    if (DictContext.ContainsKey(newContextType) && DictProgress.ContainsKey(newProgressType)
                        && (newContextType != latestContextType || newProgressType != latestProgressType))
                    {
                        processType = ProcessType.Setup;
                    }
                    break;
                case ProcessType.Setup:
                    // Each request gets a new status object, which the Requested step fills.
                    status = new via.network.Native.NpPresenceStatus();
                    processType = ProcessType.SetupWaiting;
                    break;
                case ProcessType.SetupWaiting:
                    // While npPresence returns false the machine stays here and polls again next
                    // frame.
                    if (via.network.Native.npPresence())
                    {
                        processType = ProcessType.Requested;
                    }
                    break;
                case ProcessType.Requested:
                    // The values are read at this step, not at Idle, so a change made during
                    // SetupWaiting is the one written; the default text is the progress message, a
                    // space, then the context message.
                    status.DefaultStatusStr = message.get(DictProgress[newProgressType]) + " " + message.get(DictContext[newContextType]);
                    foreach (var language in LanguageList)
                    {
                        // One localized string is added per LanguageList entry, keyed by its code
                        // such as "ja" or "zh-TW", using each language's message text.
                        status.addLocalizedStr(language.Value, message.get(DictProgress[newProgressType], language.Key) + " " + message.get(DictContext[newContextType], language.Key));
                    }
                    // The status is written only for the user at index 0.
                    via.network.Native.npPresenceWriteStatus(via.UserService.getNativeUserId(via.UserIndex.Index0), status);
                    // The latest values are recorded when the write is issued, not when it
                    // completes.
                    latestContextType = newContextType;
                    latestProgressType = newProgressType;
                    processType = ProcessType.RequestWaiting;
                    break;
                case ProcessType.RequestWaiting:
                    if (via.network.Native.npPresence())
                    {
                        // Returning to Idle lets the next frame compare the wanted values against
                        // the latest ones again.
                        processType = ProcessType.Idle;
                    }
                    break;
            }
        }
        #endregion

        #region public
        /// <summary>
        /// Setter of "Context Type"
        /// </summary>
        public void setStatement(ContextType contextType)
        {
            // This only records the value; the next Idle step of doUpdate decides whether to
            // publish it.
            newContextType = contextType;
        }

        /// <summary>
        /// Setter of "Progress Type"
        /// </summary>
        public void setStatement(ProgressType progressType)
        {
            newProgressType = progressType;
        }

        /// <summary>
        /// Setter of "Progress Type"
        /// </summary>
        public void setStatement(GameManager.ChapterNo chapterNo)
        {
            // Title and any unlisted chapter leave newProgressType unchanged, so the presence
            // keeps its previous chapter text.
            switch(chapterNo)
            {
                case GameManager.ChapterNo.Chapter0:
                    setStatement(ProgressType.Chapter0);
                    break;
                case GameManager.ChapterNo.Chapter1:
                    setStatement(ProgressType.Chapter1);
                    break;
                case GameManager.ChapterNo.Chapter3:
                    setStatement(ProgressType.Chapter3);
                    break;
                case GameManager.ChapterNo.Chapter4:
                    setStatement(ProgressType.Chapter4);
                    break;
                // The birthday chapter is shown with the Extra progress message.
                case GameManager.ChapterNo.BirthdayMain:
                    setStatement(ProgressType.Extra);
                    break;
                case GameManager.ChapterNo.Title:
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
