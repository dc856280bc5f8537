/*
 * Runs a small card game between an AI banker and the player. Cards are numbered 1 to CardNum, and
 * each is shown by a scene object placed at configured positions. startLayout shuffles and deals,
 * takeCard draws from the stock, and hand sums are compared against BurstNum. The banker's think
 * methods first rebuild ThinkParam from the current hands and stock, then set ThinkResult flags
 * that outside code reads through the isBanker properties. Every change to the cards ends in
 * putCards, which moves each card's object to the slot for its hand and its index. doAwake must
 * run before startLayout, because it creates the Card objects and the face rotations.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace app
{
    public class CardGameMaster : SingletonBehavior<CardGameMaster>
    {
        /// <summary>
        /// Cards are numbered 1 to CardNum, and CardObjectList is indexed by number minus 1, so it
        /// needs at least CardNum entries. startLayout deals four cards before the stock.
        /// </summary>
        [via.attribute.Description("使うカード数")]
        public int CardNum = 6;

        /// <summary>
        /// A hand whose sum reaches this value or more is a burst. With the default of 11, the best
        /// hand sums to 10.
        /// </summary>
        [via.attribute.Description("手札がバーストする数（これより1低いのがベストな手札）")]
        public int BurstNum = 11;

        [via.attribute.Description("カードOBJの表とする角度")]
        public via.vec3 AngleDegCardFaceUp = new via.vec3(0, 0, 0);

        [via.attribute.Description("カードOBJの裏とする角度")]
        public via.vec3 AngleDegCardFaceDown = new via.vec3(180, 0, 0);

        [via.attribute.Description("カードOBJ（順番に、CardNumの数だけ登録）")]
        public List<via.GameObjectRef> CardObjectList = new List<via.GameObjectRef>();

        [via.attribute.Description("山札　座標OBJ（置かれる順番に登録）")]
        public List<via.GameObjectRef> StockPosList = new List<via.GameObjectRef>();

        [via.attribute.Description("親札　座標OBJ（置かれる順番に登録）")]
        public List<via.GameObjectRef> BankerPosList = new List<via.GameObjectRef>();

        [via.attribute.Description("プレイヤー札　座標OBJ（置かれる順番に登録）")]
        public List<via.GameObjectRef> PlayerPosList = new List<via.GameObjectRef>();

        /// <summary>
        /// Rotations built in doAwake from the two degree settings and applied by positioning
        /// according to each card's face.
        /// </summary>
        private via.Quaternion faceUp;
        private via.Quaternion faceDown;

        /// <summary>
        /// Holds CardNum Card objects created in doAwake and reused every deal. After shuffle, list
        /// order is deal order.
        /// </summary>
        private List<Card> CardList = new List<Card>();
        private List<Card> StockCardList = new List<Card>();
        /// <summary>
        /// Per-hand lists in the order cards arrived there; a card's index picks its position slot.
        /// </summary>
        private List<Card> BankerCardList = new List<Card>();
        private List<Card> PlayerCardList = new List<Card>();

        private ThinkParam BankerThinkParam = new ThinkParam();
        private ThinkResult BankerThinkResult = new ThinkResult();

        /// <summary>
        /// These reflect the last think call and stay false until one has run.
        /// </summary>
        public bool isBankerBetPhase1Raise => BankerThinkResult.IsBetPhase1Raise;
        public bool isBankerBetPhase2Call => BankerThinkResult.IsBetPhase2Call;
        public bool isBankerBetPhase2ReRaise => BankerThinkResult.IsBetPhase2ReRaise;
        public bool isBankerTakeNextCard => BankerThinkResult.IsTakeNextCard;

        /// <summary>
        /// Deals cards 0 and 1 to the banker, 2 and 3 to the player, and the rest to the stock.
        /// Example: with CardNum 6, cards 4 and 5 form the stock.
        /// </summary>
        public void startLayout()
        {
            StockCardList.Clear();
            BankerCardList.Clear();
            PlayerCardList.Clear();

            shuffle();

            //配置
            int idx = 0;
            CardList[idx].layout(PosType.Banker, FaceType.Up);
            BankerCardList.Add(CardList[idx]);
            ++idx;

            // The banker's second card is its only face-down card at the deal.
            CardList[idx].layout(PosType.Banker, FaceType.Down);
            BankerCardList.Add(CardList[idx]);
            ++idx;

            CardList[idx].layout(PosType.Player, FaceType.Up);
            PlayerCardList.Add(CardList[idx]);
            ++idx;

            CardList[idx].layout(PosType.Player, FaceType.Up);
            PlayerCardList.Add(CardList[idx]);
            ++idx;

            for (; idx < CardNum; ++idx)
            {
                CardList[idx].layout(PosType.Stock, FaceType.Down);
                StockCardList.Add(CardList[idx]);
            }

            putCards();
        }

        /// <summary>
        /// Draws the most recently added stock card and lays it face up. Any posType other than
        /// Player goes to the banker's hand. Returns the card's number, or -1 when the stock is
        /// empty.
        /// </summary>
        public int takeCard(PosType posType)
        {
            if (StockCardList.Count == 0)
            {
                return -1;
            }

            int index = StockCardList.Count - 1;
            Card pickedCard = StockCardList[index];
            StockCardList.RemoveAt(index);
            
            pickedCard.layout(posType, FaceType.Up);

            if (posType == PosType.Player)
            {
                PlayerCardList.Add(pickedCard);
            }
            else
            {
                BankerCardList.Add(pickedCard);
            }

            putCards();

            return pickedCard.Number;
        }

        public bool isStockExist()
        {
            return StockCardList.Count > 0;
        }

        /// <summary>
        /// Example: with BurstNum 11, cards 6 and 5 sum to 11 and burst.
        /// </summary>
        public bool isBurst(PosType type)
        {
            if (calcSum(type) >= BurstNum)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A player burst loses even if the banker also burst. Otherwise a banker burst wins for
        /// the player, and a tie also goes to the player: 7 against 7 returns true.
        /// </summary>
        public bool isPlayerWin()
        {
            if (isBurst(PosType.Player))
            {
                return false;
            }

            if (isBurst(PosType.Banker))
            {
                return true;
            }

            if (calcSum(PosType.Player) >= calcSum(PosType.Banker))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Turns both hands face up and re-places them; stock cards stay as they are. Everything
        /// after putCards only logs.
        /// </summary>
        public void openCard()
        {
            BankerCardList.ForEach(card =>
            {
                card.Face = FaceType.Up;
            });
            PlayerCardList.ForEach(card =>
            {
                card.Face = FaceType.Up;
            });

            putCards();

            BankerCardList.ForEach(card =>
            {
                via.debug.infoLine("BankerCard 数字 " + card.Number);
            });
            PlayerCardList.ForEach(card =>
            {
                via.debug.infoLine("PlayerCard 数字 " + card.Number);
            });
            StockCardList.ForEach(card =>
            {
                via.debug.infoLine("StockCard 数字 " + card.Number);
            });
            
            via.debug.infoLine("Card BANKER calcSum: " + calcSum(PosType.Banker));
            via.debug.infoLine("Card PLAYER calcSum: " + calcSum(PosType.Player));
        }

        /// <summary>
        /// Recomputes every banker input from the current hands and stock. Each think method calls
        /// this first, so its decision always uses the latest cards.
        /// </summary>
        private void updateBankerThinkParam()
        {
            int bankerSum = calcSum(PosType.Banker);

            BankerThinkParam.IsBurstHand = (bankerSum >= BurstNum);
            // A good hand is one that has not burst and is above 80 percent of the best sum. With
            // BurstNum 11 the best sum is 10, so 9 and 10 are good and 8 is not, since 0.8 is not
            // above 0.8.
            BankerThinkParam.IsGoodHand = !BankerThinkParam.IsBurstHand && (bankerSum / (float)(BurstNum - 1) > 0.8f);

            int goodCount = 0;
            int badCount = 0;
            // Counts the stock cards that would keep the banker below a burst. Example: banker 7
            // with stock {2, 5} gives 9 (good) and 12 (bad), a ratio of 0.5.
            StockCardList.ForEach(nextCard =>
            {
                if (bankerSum + nextCard.Number < BurstNum)
                {
                    goodCount += 1;
                }
                else
                {
                    badCount += 1;
                }
            });

            // With an empty stock this is 0 divided by 0.0f, which is NaN, and every comparison
            // against NaN is false.
            BankerThinkParam.NextCardGoodRatio = goodCount / (float)StockCardList.Count;

            int sumPredictPlayerSum = 0;

            for (int i = 0; i < PlayerCardList.Count; ++i)
            {
                // Only the player's second card, at index 1, is replaced by the estimate; the
                // others count at their real numbers.
                Card playerCard = PlayerCardList[i];
                //プレイヤーのカードの不明なカードについては場に見えていない中での最大値とする
                if (i == 1)
                {
                    sumPredictPlayerSum += getMaxNumberWithoutKnownCard();
                }
                else
                {
                    sumPredictPlayerSum += playerCard.Number;
                }
            }

            BankerThinkParam.PredictPlayerSum = sumPredictPlayerSum;
            // A good hand counts as ahead no matter what the predicted player sum is.
            BankerThinkParam.IsBetterThanPlayer = BankerThinkParam.IsGoodHand || (bankerSum >= sumPredictPlayerSum);

            {
                int playerGoodCount = 0;
                int playerBadCount = 0;
                // The same good-card ratio as the banker's, but worked out for the predicted
                // player sum.
                StockCardList.ForEach(nextCard =>
                {
                    if (sumPredictPlayerSum + nextCard.Number < BurstNum)
                    {
                        playerGoodCount += 1;
                    }
                    else
                    {
                        playerBadCount += 1;
                    }
                });

                BankerThinkParam.PredictPlayerNextCardGoodRatio = playerGoodCount / (float)StockCardList.Count;
            }
        }

        /// <summary>
        /// Pools the stock with the player's second card, sorts it by number from high to low and
        /// returns the top number. Example: stock {1, 4} plus a second player card of 3 gives 4. It
        /// needs at least two player cards, which startLayout always deals.
        /// </summary>
        private int getMaxNumberWithoutKnownCard()
        {
            List<Card> list = new List<Card>();
            list.AddRange(StockCardList);
            list.Add(PlayerCardList[1]);
            list.Sort((a,b)=> 
            {
                return (b.Number - a.Number);
            });

            Card bigCard = list[0];

            via.debug.infoLine("CardGame: 見えていないカードの中で一番大きい数 " + bigCard.Number);

            return bigCard.Number;
        }

        public void thinkBankerBetPhase1()
        {
            updateBankerThinkParam();

            // Case 0 raises on a good hand, case 1 raises when the banker's next-card odds beat
            // the predicted player's, and any other value from getRandI(0, 3) does not raise.
            int phase1Logic = Util.getRandI(0, 3);
            switch (phase1Logic)
            {
                case 0:
                    {
                        var myScore = BankerThinkParam.IsGoodHand;

                        BankerThinkResult.IsBetPhase1Raise = myScore;
                    }
                    break;
                case 1:
                    {
                        BankerThinkResult.IsBetPhase1Raise = (BankerThinkParam.NextCardGoodRatio > BankerThinkParam.PredictPlayerNextCardGoodRatio);
                    }
                    break;
                default:
                    {
                        BankerThinkResult.IsBetPhase1Raise = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// The banker calls unless it is behind the predicted player and fewer than 20 percent of
        /// stock cards keep it below a burst. A call or a good hand then gets a random chance to
        /// re-raise, taken only when getRandI(0, 5) returns 0.
        /// </summary>
        public void thinkBankerBetPhase2()
        {
            updateBankerThinkParam();

            BankerThinkResult.IsBetPhase2Call = true;

            if (!BankerThinkParam.IsBetterThanPlayer && (BankerThinkParam.NextCardGoodRatio < 0.2f))
            {
                BankerThinkResult.IsBetPhase2Call = false;

                via.debug.infoLine("Card IsBetPhase2Call=false NextCardGoodRatio:" + BankerThinkParam.NextCardGoodRatio);
            }

            BankerThinkResult.IsBetPhase2ReRaise = false;
            if (BankerThinkParam.IsGoodHand || BankerThinkResult.IsBetPhase2Call)
            {
                var isReRaiseRand = (0 == Util.getRandI(0, 5));
                if (isReRaiseRand)
                {
                    BankerThinkResult.IsBetPhase2ReRaise = true;
                }
            }
        }

        /// <summary>
        /// How many safe cards are needed before taking one depends on standing. A good hand needs
        /// at least 80 percent, being ahead of the predicted player needs 50 percent, and otherwise
        /// 20 percent is enough. Example: banker 7, behind, with stock {2, 5}: the ratio is 0.5, so
        /// it takes a card.
        /// </summary>
        public void thinkBankerTakeCardPhase()
        {
            updateBankerThinkParam();

            BankerThinkResult.IsTakeNextCard = false;

            if (BankerThinkParam.IsGoodHand)
            {
                if (BankerThinkParam.NextCardGoodRatio >= 0.8f)
                {
                    BankerThinkResult.IsTakeNextCard = true;
                }
            }
            else if (BankerThinkParam.IsBetterThanPlayer)
            {
                if (BankerThinkParam.NextCardGoodRatio >= 0.5f)
                {
                    BankerThinkResult.IsTakeNextCard = true;
                }
            }
            else
            {
                if (BankerThinkParam.NextCardGoodRatio >= 0.2f)
                {
                    BankerThinkResult.IsTakeNextCard = true;
                }
            }
        }

        /// <summary>
        /// Draws numbers 1 to CardNum without replacement, so each CardList entry gets a unique
        /// number. init also sends every card back to the stock face down.
        /// </summary>
        private void shuffle()
        {
            List<int> numberList = new List<int>();
            for (int i = 0; i < CardNum; ++i)
            {
                numberList.Add(i + 1);
            }

            for (int i = 0; i < CardNum; ++i)
            {
                int rand = Util.getRandI(0, numberList.Count-1);
                Card card = CardList[i];
                card.init(numberList[rand]);
                numberList.RemoveAt(rand);
            }
        }

        /// <summary>
        /// Sums by each card's Pos across all of CardList, not by the per-hand lists.
        /// </summary>
        private int calcSum(PosType type)
        {
            int sum = 0;
            CardList.ForEach(card =>
            {
                if (card.Pos == type)
                {
                    sum += card.Number;
                }
            });
            return sum;
        }

        /// <summary>
        /// Places the i-th card of each hand at that hand's i-th position object. Shortages are
        /// only logged before the loops run.
        /// </summary>
        private void putCards()
        {
            if (StockCardList.Count > StockPosList.Count)
            {
                via.debug.infoLine("CardGame: 山札用の座標 StockPosList が少ない");
            }
            if (BankerCardList.Count > BankerPosList.Count)
            {
                via.debug.infoLine("CardGame: 親用の座標 BankerPosList が少ない");
            }
            if (PlayerCardList.Count > PlayerPosList.Count)
            {
                via.debug.infoLine("CardGame: プレイヤー用の座標 PlayerPosList が少ない");
            }

            for (int i = 0; i < StockCardList.Count; ++i)
            {
                Card card = StockCardList[i];
                positioning(card, StockPosList[i].Target.Transform.Position);
            }

            for (int i = 0; i < BankerCardList.Count; ++i)
            {
                Card card = BankerCardList[i];
                positioning(card, BankerPosList[i].Target.Transform.Position);
            }

            for (int i = 0; i < PlayerCardList.Count; ++i)
            {
                Card card = PlayerCardList[i];
                positioning(card, PlayerPosList[i].Target.Transform.Position);
            }
        }

        /// <summary>
        /// The card's object is found by its number, not by its place in any list. The Memo
        /// component is enabled only while the card is face up.
        /// </summary>
        private void positioning(Card card, via.vec3 pos)
        {
            via.GameObject obj = CardObjectList[card.Number - 1].Target;
            obj.Transform.Position = pos;
            obj.Transform.Rotation = (card.Face == FaceType.Down ? faceDown : faceUp);

            via.gui.Memo memo = obj.getComponent<via.gui.Memo>();
            if (memo != null)
            {
                memo.Enabled = (card.Face == FaceType.Up ? true : false);
            }
        }

        /// <summary>
        /// Turns off the render primitive on each position marker so that only the cards show;
        /// entries with no target are skipped.
        /// </summary>
        private void initPosList(List<via.GameObjectRef> posList)
        {
            foreach (via.GameObjectRef gameObjRef in posList)
            {
                if (gameObjRef.Target != null)
                {
                    var prim = gameObjRef.Target.getComponent<via.render.Primitive>();
                    if (prim != null)
                    {
                        prim.Enabled = false;
                    }
                }
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            initPosList(StockPosList);
            initPosList(BankerPosList);
            initPosList(PlayerPosList);

            for (int i = 0; i < CardNum; ++i)
            {
                CardList.Add(new Card());
            }

            // The degree vectors are converted to radians and applied in ZYX order.
            faceUp = via.quaternion.makeRotateZYX(via.math.deg2rad(AngleDegCardFaceUp));
            faceDown = via.quaternion.makeRotateZYX(via.math.deg2rad(AngleDegCardFaceDown));
        }

        /// <summary>
        /// A card's number plus where it lies and which way it faces. positioning and calcSum read
        /// only these three fields.
        /// </summary>
        public class Card
        {
            public int Number;
            public PosType Pos;
            public FaceType Face;

            public void init(int number)
            {
                Number = number;
                Pos = PosType.Stock;
                Face = FaceType.Down;
            }

            public void layout(PosType posType, FaceType face)
            {
                Pos = posType;
                Face = face;
            }
        }

        /// <summary>
        /// Banker inputs rebuilt by updateBankerThinkParam. PredictPlayerSum holds an int sum in a
        /// float.
        /// </summary>
        public class ThinkParam
        {
            public float NextCardGoodRatio;//次のカードが有効である確率
            public float PredictPlayerSum;
            public bool IsBetterThanPlayer;
            public bool IsGoodHand;
            public bool IsBurstHand;

            //自分から見たプレイヤーの次のカードの有効確率
            public float PredictPlayerNextCardGoodRatio;
        }

        /// <summary>
        /// Banker decisions written by the three think methods and read through the isBanker
        /// properties.
        /// </summary>
        public class ThinkResult
        {
            public bool IsTakeNextCard;
            public bool IsBetPhase1Raise;
            public bool IsBetPhase2Call;
            public bool IsBetPhase2ReRaise;
        }

        public enum FaceType
        {
            Down,
            Up,
        }

        public enum PosType
        {
            Stock,
            Banker,
            Player,
        }
    }
}
