/*
 * Two parsers that turn argument text of the form key="value" into a string dictionary.
 * ParseMessageTagArgs deletes whitespace and splits on double quotes, logging an error and
 * returning an empty dictionary on malformed input. Parse walks the characters with a small state
 * machine, keeps spaces inside quoted values, and on a malformed character returns the pairs read
 * so far without logging.
 */
using System.Collections.Generic;
using via;
using static via.debug;

namespace via.gui
{
    public class GUIUtility
    {
        public static Dictionary<string, string> ParseMessageTagArgs(string args)
        {
            // Removes every space and tab, including those inside quoted values, so "a b" comes
            // out as "ab"; null args throws here.
            args = args.Replace(" ", "");
            args = args.Replace("\t", "");



            //ダブルクォーテーションで分けて配列に入れる
            char[] splitter = { '"' };
            // Example: a="1" b="2" becomes a="1"b="2" and splits into "a=", "1", "b=", "2" and an
            // empty piece after the last quote.
            string[] texts = args.Split(splitter);

            //のこったのが
            //キーx＝値x＝キーx+1＝値x+1＝
            //を繰り返しているから、末尾の＝をキーか値に含まれないようにする处理
            if (texts.Length > 1)
            {

                // Copies all pieces but the last, dropping the text after the final quote; with no
                // quote at all there is only one piece and the else branch reports a format error.
                string[] parseTargetTexts = new string[texts.Length - 1];
                for (int i = 0; i < parseTargetTexts.Length; i++)
                {
                    parseTargetTexts[i] = texts[i];
                }

                //キーと値を分けていく
                List<string> keyText = new List<string>();
                List<string> valueText = new List<string>();
                foreach (string text in parseTargetTexts)
                {
                    //値が入っているかどうか
                    if (text.Contains("="))
                    {
                        // Any piece holding = is taken as a key with every = removed, so a value
                        // containing = is also classed as a key and makes the counts differ below.
                        keyText.Add(text.Replace("=", ""));
                    }
                    else
                    {
                        valueText.Add(text);
                    }
                }

                // Keys and values are paired by their position in the two lists, so the counts
                // must match; on a mismatch the whole input is rejected.
                if (keyText.Count != valueText.Count)
                {
                    errorLine("キーと値が正しく一致していません");
                    return new Dictionary<string, string>();
                }

                //キーと値を登録する
                Dictionary<string, string> ret = new Dictionary<string, string>();

                int maxCount = System.Math.Min(keyText.Count, valueText.Count);
                for (int i = 0; i < maxCount; i++)
                {
                    // Dictionary.Add throws ArgumentException if the same key appears twice.
                    ret.Add(keyText[i], valueText[i]);
                }

                return ret;

            }
            else
            {
                errorLine("引数のフォーマットが正しくありません:{0}", args);
                return new Dictionary<string, string>();
            }
        }

        private enum AnalyzeContext
        {
            Key,            //キー検出
            Association,    //キーと値の紐づけ探索
            Value,          //値検出
            SearchNextKey,  //ひとつしたのキー探索
            Unknown,            //わからない
        }
        private enum AssociationAnlyzeContext
        {
            SearchEqual,        //=探索
            SearchDoubleQuot,   //""探索
        }

        //キー 値　の間隔はスペース
        //複数個指定したければスペースで続ける
        //値にスペースを含ませたければ"で囲んで
        public static Dictionary<string, string> Parse(string args)
        {
            string data = args.Trim();
            Dictionary<string, string> ret = new Dictionary<string, string>();

            // Trace for a = "x y" b="z": a goes into key, the space moves to Association, = moves
            // to SearchDoubleQuot, the quote enters Value, x y is collected until the closing
            // quote adds ("a","x y"), the space is skipped in SearchNextKey, and b starts the next
            // key the same way.
            AnalyzeContext analyzeContext = AnalyzeContext.Key;
            // Must be SearchEqual whenever a key ends at a space; it starts that way and is reset
            // each time a value opens.
            AssociationAnlyzeContext assocContext = AssociationAnlyzeContext.SearchEqual;

            string value = "";
            string key = "";
            foreach (char c in data)
            {
                switch (analyzeContext)
                {
                    case AnalyzeContext.Key:
                        {
                            if (c.Equals('='))
                            {
                                analyzeContext = AnalyzeContext.Association;
                                // An = right after the key skips the SearchEqual step.
                                assocContext = AssociationAnlyzeContext.SearchDoubleQuot;
                            }
                            else if (c.Equals(' '))
                            {
                                analyzeContext = AnalyzeContext.Association;
                            }
                            else
                            {
                                key += c;
                            }
                        }
                        break;
                    case AnalyzeContext.Association:
                        {
                            switch (assocContext)
                            {
                                case AssociationAnlyzeContext.SearchEqual:
                                    {
                                        if (c.Equals('='))
                                        {
                                            assocContext = AssociationAnlyzeContext.SearchDoubleQuot;
                                        }
                                        else if (c.Equals(' '))
                                        {

                                        }
                                        else
                                        {
                                            // Any other character between the key and = ends
                                            // parsing and returns only the pairs already
                                            // completed.
                                            return ret;
                                        }
                                    }
                                    break;
                                case AssociationAnlyzeContext.SearchDoubleQuot:
                                    {
                                        if (c.Equals('"'))
                                        {
                                            assocContext = AssociationAnlyzeContext.SearchEqual;
                                            analyzeContext = AnalyzeContext.Value;
                                        }
                                        else if (c.Equals(' '))
                                        {

                                        }
                                        else
                                        {
                                            //=の後にダブルクォーテーション以外の文字列が来たvすなわちエラー
                                            return ret;
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    case AnalyzeContext.Value:
                        {
                            // No escape exists, so a value cannot contain a double quote; input
                            // that ends inside a value, or after a key with no value, drops that
                            // last pair.
                            if (c.Equals('"'))
                            {
                                // A repeated key makes Add throw ArgumentException.
                                ret.Add(key, value);
                                analyzeContext = AnalyzeContext.SearchNextKey;

                                key = "";
                                value = "";
                            }
                            else
                            {
                                value += c;
                            }
                        }
                        break;
                    case AnalyzeContext.SearchNextKey:
                        {
                            if (c.Equals(' '))
                            {
                                // continue moves the foreach to the next character, skipping
                                // spaces between pairs.
                                continue;
                            }
                            key += c;
                            analyzeContext = AnalyzeContext.Key;
                        }
                        break;
                }
            }

            // Empty or all-space input returns an empty dictionary; null args throws at Trim.
            return ret;
        }
    }
}
