/*
 * Runs a small state machine over enum steps: callers register one Element per step with handlers,
 * then changeStep switches the active element and update drives it each frame. A change calls the
 * old element's exit handler with the new step and resets the elapsed time. It then picks the
 * first registered element whose step converts to the same integer and calls that element's change
 * handler with the previous step.
 */
using System;
using System.Collections.Generic;

namespace app
{
    // ステップ管理機能...ステートみたいなもの。
    public class ProcStepHelper<T> where T : struct, IConvertible // テンプレートを列挙型のみとしたい...
    {
        public class Element
        {
            public Element(T step, ChangeStepHandler changeStepHandler, UpdateStepHandler updateStepHandler)
                : this(step, changeStepHandler, updateStepHandler, null)
            {

            }

            /// <summary>
            /// The long form the inventory menu writes. Its last two handlers have no hook in this
            /// helper and every caller passes null for them, so they are not kept.
            /// </summary>
            public Element(T step, ChangeStepHandler changeStepHandler, UpdateStepHandler updateStepHandler, ExitStepHandler exitStepHandler, Delegate unusedHandler1, Delegate unusedHandler2)
                : this(step, changeStepHandler, updateStepHandler, exitStepHandler)
            {

            }

            public Element(T step, ChangeStepHandler changeStepHandler, UpdateStepHandler updateStepHandler, ExitStepHandler exitStepHandler)
            {
                Step = step;

                OnChangeStep = changeStepHandler;
                OnUpdateStep = updateStepHandler;
                OnExitStep = exitStepHandler;
            }

            // 処理ステップを変えたとき、前の処理ステップを省みる(Before)...
            public delegate void ChangeStepHandler(T breforeStep);
            public delegate void ExitStepHandler(T nextStep);
            // ある処理ステップにいる間の Update...
            public delegate void UpdateStepHandler();

            public T Step { get; set; }

            public event ChangeStepHandler OnChangeStep;
            public event UpdateStepHandler OnUpdateStep;
            public event ExitStepHandler OnExitStep;

            /// <summary>
            /// Called by the helper on the element being entered; nothing happens when no handler
            /// is attached.
            /// </summary>
            public void changeStep(T breforeStep)
            {
                if (OnChangeStep != null)
                {
                    OnChangeStep(breforeStep);
                }
            }

            public void exitStep(T nextStep)
            {
                if (OnExitStep != null)
                {
                    OnExitStep(nextStep);
                }
            }

            public void update()
            {
                OnUpdateStep();
            }
        }

        private List<Element> _Elements = new List<Element>();
        private Element _ActiveElement = null;

        public float NowStepElapsedTime { get; private set; }

        public void update()
        {
            // Time accumulates even with no active element, and changeStep resets it to zero.
            NowStepElapsedTime += via.Application.ElapsedSecond;

            if (_ActiveElement != null)
            {
                _ActiveElement.update();
            }
        }

        // 新しいステップにかえる...
        public void changeStep(T newStep)
        {
            if (_ActiveElement != null)
            {
                _ActiveElement.exitStep(newStep);
            }

            // Read before the lookup below replaces _ActiveElement, so it holds the step being
            // left, or default(T) on the first change.
            var _PrevStep = getStep();

            NowStepElapsedTime = 0.0f;

            // If no element has newStep, _ActiveElement becomes null; getStep then returns
            // default(T), and update only counts time.
            _ActiveElement = _Elements.Find(delegate(Element e)
            {
                return e.Step.ToInt32(null) == newStep.ToInt32(null);
            });

            if (_ActiveElement != null)
            {
                // For example, going from step A to step B calls A's exit handler with B, then B's
                // change handler with A.
                _ActiveElement.changeStep(_PrevStep);
            }
        }

        public T getStep()
        {
            if (_ActiveElement == null)
                return default(T);
            else
                return _ActiveElement.Step;
        }

        public void addElement(Element elem)
        {
            _Elements.Add(elem);
        }

        public void clearElement()
        {
            // The active element is not cleared and keeps running until the next changeStep.
            _Elements.Clear();
        }
    }
}
