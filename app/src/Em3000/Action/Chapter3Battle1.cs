namespace app.Em3000.Action
{
    /// <summary>
    /// Chapter 3 battle 1: looks out of the window once (one motion, then the action ends).
    /// </summary>
    public class Chapter3Battle1_LookWindow : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.Chapter3Battle1_LookWindow; }
        }

        public override bool request(ActionCode actionCode)
        {
            RequestParam.TagHash = Em3000ActionTag.LookWindow;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }
    }

    /// <summary>
    /// Chapter 3 battle 1: arrives at the table. When the action ends the controller's
    /// IsArriveTableEnd flag is raised, so the ArriveTable goal is not chosen again.
    /// </summary>
    public class Chapter3Battle1_ArriveTable : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.Chapter3Battle1_ArriveTable; }
        }

        public override bool request(ActionCode actionCode)
        {
            RequestParam.TagHash = Em3000ActionTag.ArriveTable;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }

        public override void end()
        {
            base.end();
            MyAction.IsArriveTableEnd = true;
        }
    }

    /// <summary>
    /// Death in the chapter 3 garage (battle 1 final). Like Dead, it never ends by itself.
    /// </summary>
    public class Chapter3Battle1Final_Dead : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.Chapter3Battle1_Dead; }
        }

        public override bool request(ActionCode actionCode)
        {
            isActionEnd = false;
            IsAutoActionEnd = false;

            RequestParam.TagHash = Em3000ActionTag.DeadGarage;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }
    }

    /// <summary>
    /// Chapter 3 garage reaction to being run over by the car; the action code's type picks the
    /// motion, numbered as the controller's setDamageType numbers car hits: 1 and 2 head-on, 3 and
    /// 4 from the side, even types with the enemy on the car's right.
    /// </summary>
    public class Chapter3Battle1Final_Damage : Base
    {
        public enum Type
        {
            RunOverL = 1,
            RunOverR = 2,
            RunOverLSide = 3,
            RunOverRSide = 4,
        }

        public override int ID
        {
            get { return (int)ActionNo.Chapter3Battle1_Damage; }
        }

        public override bool request(ActionCode actionCode)
        {
            switch ((Type)actionCode.Type)
            {
                case Type.RunOverL:
                    RequestParam.TagHash = Em3000ActionTag.RunOverL;
                    break;
                case Type.RunOverRSide:
                    RequestParam.TagHash = Em3000ActionTag.RunOverRSide;
                    break;
                case Type.RunOverLSide:
                    RequestParam.TagHash = Em3000ActionTag.RunOverLSide;
                    break;
                default:
                    RequestParam.TagHash = Em3000ActionTag.RunOverR;
                    break;
            }
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }
    }

    /// <summary>
    /// Chapter 3 battle 1 final: turns to get into the car (one motion, then the action ends).
    /// </summary>
    public class Chapter3Battle1Final_TurnForGetIntoCar : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.Chapter3Battle1_TurnForGetIntoCar; }
        }

        public override bool request(ActionCode actionCode)
        {
            RequestParam.TagHash = Em3000ActionTag.TurnForGetIntoCar;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }
    }
}
