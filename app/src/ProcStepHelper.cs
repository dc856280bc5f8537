/*
 * Integer-keyed step machine. Each Element registers enter, update and optional exit handlers for
 * one step. changeStep runs the old step's exit with the target step, resets the step timer,
 * activates the first element with that step and enters it with the previous step.
 * changeStepNextUpdate defers a change to the start of the next update. update then adds the frame
 * time and runs the active step's update handler.
 */
using System.Collections.Generic;
using via;

namespace app
{
    public class ProcStepHelper
    {
        /// <summary>
        /// -1 means nothing is reserved, so step -1 itself cannot be reserved through
        /// changeStepNextUpdate.
        /// </summary>
        private int reserveNextStep = -1;
        public float  NowStepElapsedTime { get; private set; }
        private List<Element> _Elements = new List<Element>();
        private Element _ActiveElement = null;

        public void update()
        {
            if (isReserve())
            {
                // The reservation is cleared before changing steps, so a handler that reserves
                // another step during the change keeps that new reservation for the following
                // update.
                int nextStep = reserveNextStep;
                clearReserve();
                changeStep(nextStep);

            }

            // Time is added after any step change, so the first update of a new step already
            // counts this frame; for example, it reads 0.016 rather than 0 at 60 fps.
            NowStepElapsedTime += Application.ElapsedSecond;

            if (_ActiveElement != null)
                _ActiveElement.update();
        }

        public void changeStep(int newStep)
        {
            if (_ActiveElement != null)
                _ActiveElement.exitStep(newStep);
                
            //前のステップ記録
            int breforeStep = getStep();

            //ステップ時間初期化
            NowStepElapsedTime = 0.0f;

            // Find returns the first element with this step. If none matches, no step is active:
            // getStep returns -1 and update runs no handler.
            _ActiveElement = _Elements.Find(e => e.Step == newStep);

            if (_ActiveElement != null)
                _ActiveElement.changeStep(breforeStep);
        }

        public void changeStepNextUpdate(int newStep)
        {
            reserveNextStep = newStep;
        }
        public void clearReserve()
        {
            reserveNextStep = -1;
        }
        public bool isReserve()
        {
            return reserveNextStep != -1;
        }
        public int getStep()
        {
            if (_ActiveElement == null)
                return -1;
            return _ActiveElement.Step;
        }

        public void addElement(Element elem)
        {
            _Elements.Add(elem);
        }
        public void addElement(int step, Element.ChangeStepHandler changeStepHandler, Element.UpdateStepHandler updateStepHandler)
        {
            addElement(new Element(step, changeStepHandler, updateStepHandler));
        }
        public void clearElement()
        {
            _Elements.Clear();
        }

        public class Element
        {
            public Element(int step, ChangeStepHandler changeStepHandler, UpdateStepHandler updateStepHandler)
                : this(step, changeStepHandler, updateStepHandler,null)
            {               
            }
            /// <summary>
            /// The exit handler is optional; a null exit handler is skipped in exitStep.
            /// </summary>
            public Element(int step, ChangeStepHandler changeStepHandler, UpdateStepHandler updateStepHandler,ExitStepHandler exitStepHandler)
            {
                Step = step;
                OnChangeStep = changeStepHandler;
                OnUpdateStep = updateStepHandler;
                OnExitStep = exitStepHandler;
            }

            public int Step { get; set; }
            public delegate void ChangeStepHandler(int breforeStep);
            public delegate void UpdateStepHandler();
            public delegate void ExitStepHandler(int nextStep);
            public event ChangeStepHandler OnChangeStep;
            public event UpdateStepHandler OnUpdateStep;
            public event ExitStepHandler OnExitStep;


            public void changeStep(int breforeStep)
            {
                if (OnChangeStep != null)
                    OnChangeStep(breforeStep);
            }
            
            public void exitStep(int nextStep)
            {
                if (OnExitStep != null)
                    OnExitStep(nextStep);
            }
            

            public void update()
            {
                OnUpdateStep();
            }
        }
    }   
}
