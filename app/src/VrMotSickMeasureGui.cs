/*
 * Drives the play state of the w_reticle panel from a type set through setType. Each open-state
 * update maps the type to a state name, None to "None" and Type1 to "DEFAULT", and assigns that
 * name only when it differs from the current state.
 */
using System.Collections.Generic;

namespace app
{
    public class VrMotSickMeasureGui : MenuBase
    {
        private GUIElementCache<via.gui.Panel> _TypePanel;

        public enum TypeDef
        {
            None,
            Type1,
        }

        private TypeDef _Type = TypeDef.Type1;

        private List<int> _LockObj = new List<int>();

        public void setType(TypeDef type)
        {
            // The write happens under a lock on _LockObj, a list that the shown code uses only as
            // the lock object.
            lock( _LockObj )
            {
                _Type = type;
            }
        }

        protected override void onAwake()
        {
            _TypePanel = new GUIElementCache<via.gui.Panel>("/main/w_reticle");
        }

        protected override void onOpenUpdate()
        {
            updateType();
        }

        private void updateType()
        {
            if (_TypePanel.Element != null)
            {
                string stateName =getTypeStateName(_Type);
                if (_TypePanel.Element.PlayState != stateName)
                {
                    _TypePanel.Element.PlayState = stateName;
                }
            }
        }

        private string getTypeStateName(TypeDef type)
        {
            TypeDef current = type;
            switch (current)
            {
                case TypeDef.None:
                    return "None";

                case TypeDef.Type1:
                    return "DEFAULT";

                default:
                    return "None";
            }
        }
    }
}
