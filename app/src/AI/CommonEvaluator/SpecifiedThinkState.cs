/*
 * True when the context's thinkState reports any of the listed states as current. States are
 * checked in list order and the first match ends the scan. An empty array gives a condition that
 * is always false.
 */
using System;
using System.Collections.Generic;

namespace app.AI.CommonEvaluator
{
    public class SpecifiedThinkState<StateType> : ConditionBase where StateType : System.IComparable
    {   
        private List<StateType> SpecifiedStates = new List<StateType>();

        public SpecifiedThinkState(StateType state)
        {
            this.SpecifiedStates.Add(state);
        }

        public SpecifiedThinkState(StateType[] states)
        {
            this.SpecifiedStates.AddRange(states);
        }

        protected override bool condition()
        {
            foreach(var state in this.SpecifiedStates)
            {
                if(this.Context.thinkState.isState(state) == true)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
