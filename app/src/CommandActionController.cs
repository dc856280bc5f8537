/*
 * Picks and drives the owner's current command action each frame. The request methods forward a
 * command ID to the CommandRequester and queue the action code locally. doUpdate then advances the
 * newest history entry, lets updateRequest choose an action and runs the current action's process,
 * and doLateUpdate follows with lateProcess. updateRequest tries the external event action first,
 * then each registered action in registration order, and falls back to the idle action. A switch
 * ends the old action, starts the new one and records it in a fixed-size history that
 * getFreshnessFromActionHistory reads.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using app.Command;

namespace app
{
    [UpdateOrder( -20 )]
    public class CommandActionController : DoomsUpdater , IDrawDebugText
    {


        /// <summary>
        /// Sets both the history capacity and the number of slots getFreshnessFromActionHistory
        /// scans, so changing it changes both.
        /// </summary>
        private const int ActionHistoryNum = 16;

        public int currentActionNo
        {
            get
            {
                // Gives -1 when no action is current, and isCurrentAction then compares that -1
                // like any other number.
                if (CurrentAction != null) return CurrentAction.currentCode.No;
                return -1;
            }
        }

        public int currentActionType
        {
            get
            {
                if (CurrentAction != null) return CurrentAction.currentCode.Type;
                return -1;
            }
        }

        public CommandAction currentAction
        {
            get { return CurrentAction; }
        }

        public CommandAction lastAction
        {
            get { return LastAction; }
        }

        public CommandAction idleAction
        {
            get
            {
                // Looked up on first read and cached; clear resets the cache so the next read
                // searches the newly registered actions.
                if (IdleAction == null)
                {
                    IdleAction = findIdleAction();
                }

                return IdleAction;
            }
        }

        /// <summary>
        /// The newest entry sits at index 0. The constructor fills all slots with null, so indices
        /// below ActionHistoryNum never run past the list.
        /// </summary>
        private ActionHistory History = new ActionHistory( ActionHistoryNum );

        private CommandAction CurrentAction = null;
        private CommandAction LastAction    = null;
        private CommandAction IdleAction    = null;

        /// <summary>
        /// Created in doStart and set up directly rather than added to ActionList, so only the
        /// first check in updateRequest can select it.
        /// </summary>
        private CommandAction ExternalEventAction = null;
        private CommandRequester Requester = null;
        private CommandUpdater Commander = null;
        private MotionManager MotionManager = null;

        // リスト
        private List<CommandAction> ActionList = new List<CommandAction>();
        /// <summary>
        /// Holds the requests queued since the last updateRequest. The list is cleared at the end
        /// of each pass, except when the external event action takes the frame.
        /// </summary>
        private List<Request> RequestList = new List<Request>();

        [DataMember] private bool IsDebugDraw = false;
        
        private class ActionHistoryNode
        {
            public CommandAction Action
            {
                get;
                private set;
            }

            public int No
            {
                get;
                private set;
            }

            public int Type
            {
                get;
                private set;
            }

            public float ElapsedSec
            {
                get;
                private set;
            }

            public int ElapsedFrame
            {
                get;
                private set;
            }

            public float ElapsedActiveSec
            {
                get;
                private set;
            }

            public float ElapsedActiveFrame
            {
                get;
                private set;
            }

            /// <summary>
            /// No and Type are copied from the action's code at creation. A null action, as pushed
            /// by restart and clear, leaves both at 0, and getFreshnessFromActionHistory skips such
            /// entries.
            /// </summary>
            public ActionHistoryNode(CommandAction action )
            {
                Action = action;

                if ( action != null )
                {
                    No   = action.currentCode.No;
                    Type = action.currentCode.Type;
                }
            }

            public void update()
            {
                // Only History[0] is ticked by doUpdate, so a node's totals stop growing once a
                // newer node is added.
                ElapsedSec += Application.ElapsedSecond;
                ElapsedFrame += 1;

                // Active counters grow only on frames where the action reports isActive, so they
                // can lag behind the plain totals.
                if ( Action != null && Action.isActive )
                {
                    ElapsedActiveSec += Application.ElapsedSecond;
                    ElapsedActiveFrame += 1.0f;
                }
            }

            public override string ToString()
            {
                if ( Action != null )
                {
                    return Action + " : " + ElapsedSec + " sec , " + ElapsedFrame + " frame , " + ElapsedActiveSec + " activeSec , " + ElapsedActiveFrame + " activeFrame";
                }

                return "Action is null.";
            }
        }


        private class Request
        {
            private Request()
            {
            }

            public Request( ActionCode code )
            {
                Code = code;
            }

            /// <summary>
            /// Uses only the action's ID as the code number. This serves actions that become
            /// candidates through isSatisfy without a queued request.
            /// </summary>
            public Request( CommandAction action )
            {
                Code = new ActionCode( action.ID );
            }

            public ActionCode Code
            {
                get;
                private set;
            }

            public GameObject Target
            {
                get;
                set;
            }
        }

        private class ActionHistory : History<ActionHistoryNode>
        {
            public ActionHistory( int max ) : base( max )
            {
            }
        }

        public virtual void restart()
        {
            // Ends the current action without starting another and records a null entry in the
            // history.
            updateCurrentAction(null, new ActionCode());
        }

        public void clear()
        {
            updateCurrentAction( null , new ActionCode() );
            // The motion manager's external tasks are dropped before each action's own clear.
            // MotionManager is fetched in doAwake, so clear relies on doAwake having run.
            MotionManager.clearExternalTask();

            ActionList.ForEach( ( action ) => { action.clear(); } );

            ActionList.Clear();
            IdleAction = null;
        }

        public bool isCurrentAction( int actionNo )
        {
            return ( currentActionNo == actionNo );
        }

        public bool isCurrentAction( int actionNo , int actionType )
        {
            return ( currentActionNo == actionNo && currentActionType == actionType );
        }

        public bool isCurrentAction( ActionCode code )
        {
            if ( currentAction != null )
            {
                // Compares the whole code, unlike the int overloads, which can ignore the type.
                return currentAction.currentCode.Equals( code );
            }
            return false;
        }

        public bool isCurrentActionEnd()
        {
            if ( currentAction == null )
            {
                return true;
            }
            return currentAction.isActionEnd;
        }

        public bool isCurrentActionActive()
        {
            return ( currentAction != null && currentAction.isActive );
        }


        public bool isRequestedAction( ActionCode code )
        {
            return RequestList.Exists( r => { return r.Code.Equals( code ); } );
        }


        public bool isPermittedToNext( ActionCode next )
        {
            if (currentAction == null)
            {
                return true;
            }

            // Defers to the current action; with none running, any next code is allowed, the same
            // gate applyRequestAction uses.
            return currentAction.isPermitToNext(next);
        }

        public void regist( CommandActionContainerBase container )
        {
            // Each non-null action is set up with the owner and this controller before it joins
            // ActionList, and that list order is the order updateRequest tries actions in.
            lock (ActionList)
            {
                foreach ( CommandAction action in container.actions )
                {
                    if ( action != null )
                    {
                        registAction(action);
                    }
                }
            }
        }

        public void requestCommandAction(ActionCode actionCode)
        {
            // アクション存在チェック.
            CommandAction action = ActionList.Find(a => a.ID == actionCode.No);
            if (action == null)
            {
                return;
            }

            // リクエストに登録する.
            Requester.addRequest(action.commandID);
            // The Requester receives the action's commandID, while RequestList keeps the full
            // code, which updateRequest matches against action IDs and later passes to the action.
            // A code whose number matches no registered action is dropped without effect.
            RequestList.Add(new Request(actionCode));
        }

        /// <summary>
        /// Follows the same flow as the plain request, but the requester also receives a stick
        /// value and direction. The stick-local, target-position and target-direction variants
        /// below differ only in which requester call takes the extra data.
        /// </summary>
        public void requestCommandAction( ActionCode actionCode , float stickValue , float stickDirection )
        {
            // アクション存在チェック.
            CommandAction action = ActionList.Find( a => a.ID == actionCode.No );
            if ( action == null )
            {
                return;
            }

            // リクエストに登録する.
            Requester.addRequestWithStick( action.commandID, stickValue, stickDirection );
            RequestList.Add(new Request(actionCode));
        }

        public void requestCommandActionStickLocal( ActionCode actionCode , float stickValue , float stickLocalDirection )
        {
            // アクション存在チェック.
            CommandAction action = ActionList.Find( a => a.ID == actionCode.No );
            if ( action == null )
            {
                return;
            }

            // リクエストに登録する.
            Requester.addRequestWithStickLocal( action.commandID, stickValue, stickLocalDirection );
            RequestList.Add(new Request(actionCode));
        }

        public void requestCommandActionStickTargetPos( ActionCode actionCode , float stickValue , vec3 targetPos )
        {
            // アクション存在チェック.
            CommandAction action = ActionList.Find( a => a.ID == actionCode.No );
            if ( action == null )
            {
                return;
            }

            // リクエストに登録する.
            Requester.addRequestWithStickTargetPos( action.commandID, stickValue, targetPos );
            RequestList.Add(new Request(actionCode));
        }
        public void requestCommandActionStickTargetDir( ActionCode actionCode , float stickValue , vec3 targetDir )
        {
            // アクション存在チェック.
            CommandAction action = ActionList.Find( a => a.ID == actionCode.No );
            if ( action == null )
            {
                return;
            }

            // リクエストに登録する.
            Requester.addRequestWithStickTargetDir( action.commandID, stickValue, targetDir );
            RequestList.Add(new Request(actionCode));
        }

        public void requestCommandAction( ActionCode actionCode , GameObject target )
        {
            CommandAction action = ActionList.Find( a => a.ID == actionCode.No );
            if ( action == null )
            {
                return;
            }

            Requester.addRequest( action.commandID );
            // The target is kept on the queued request and handed to the action's ready call when
            // updateRequest applies it.
            RequestList.Add( new Request( actionCode ) { Target = target } );
        }

        public void requestCommandAction( ActionCode actionCode, GameObject target, float stickValue )
        {
            CommandAction action = ActionList.Find(a => a.ID == actionCode.No);
            if (action == null)
            {
                return;
            }

            // Turns the target into a stick direction: the XZ-plane angle from the owner to the
            // target, or the angle of the owner's own Z axis when there is no target.
            float angle = 0.0f;
            if ( target != null )
            {
                angle = MathEx.xzAngleDeg( target.Transform.Position - GameObject.Transform.Position );
            }
            else
            {
                angle = MathEx.xzAngleDeg( GameObject.Transform.AxisZ );
            }
            Requester.addRequestWithStick( action.commandID , stickValue , angle );
            RequestList.Add(new Request(actionCode) { Target = target });
        }

        public bool hasRequestedAction( CommandAction ownAction = null )
        {
            return ActionList.Exists( action =>
            {
                // True when some action other than ownAction would be a candidate in
                // updateRequest, either because it reports isSatisfy or because a request with its
                // ID is queued.
                return ( action != ownAction && ( action.isSatisfy || RequestList.Exists( r => { return r.Code.No == action.ID; } ) ) );
            } );
        }

        public float getFreshnessFromActionHistory( ActionCode searchActionCode , Func<ActionCode,bool> predicator = null )
        {
            float result = 1.0f;
            bool isFind = false;
            // Walks from the oldest slot to the newest and stops at the first match, so only
            // entries older than the oldest occurrence of the code are counted. Null slots and
            // entries with number 0 are skipped.
            for ( int i = ActionHistoryNum - 1 ; i >= 0 ; i-- )
            {
                ActionHistoryNode node = History[i];
                if ( node != null && node.No != 0 )
                {
                    if ( node.No == searchActionCode.No && node.Type == searchActionCode.Type )
                    {
                        isFind = true;
                        break;
                    }

                    if ( predicator == null || predicator( new ActionCode( node.No,node.Type ) ) )
                    {
                        // Each counted entry that passes the predicate scales the result by 0.8.
                        // For example, two such entries give 0.64 and a return of 0.36, while a
                        // match with no counted entries before it returns 0.
                        result *= 0.8f;
                    }
                }
            }

            if ( !isFind )
            {
                // A code found in no history slot returns 1, the highest value.
                return 1.0f;
            }

            return math.clamp( 1.0f - result , 0.0f , 1.0f );
        }

        protected override void doAwake()
        {
            base.doAwake();

            // The request methods use Requester and clear uses MotionManager, so both components
            // must exist on the owner before those calls.
            Requester = GameObject.getComponent<CommandRequester>();
            Commander = GameObject.getComponent<CommandUpdater>();
            MotionManager = GameObject.getComponent<MotionManager>();
        }

        protected override void doStart()
        {
            base.doStart();

            ExternalEventAction = new ExternalEventAction();
            ExternalEventAction.setup( GameObject, this);
        }

        protected override void doStartNext()
        {
            base.doStartNext();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // Slot 0 holds null until updateCurrentAction first records a node.
            if ( History[0] != null )
            {
                History[0].update();
            }

            // The action is chosen before process runs, so an action switched to this frame is
            // processed in the same frame.
            updateRequest();

            if ( CurrentAction != null )
            {
                CurrentAction.process();
            }
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            if ( CurrentAction != null )
            {
                CurrentAction.lateProcess();
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
        }

        private void updateRequest()
        {
            if ( ExternalEventAction != null )
            {
                // The external event action is tried when it is not current, or when it is current
                // but has ended, so it can be requested again after finishing.
                if ( ExternalEventAction != CurrentAction || ExternalEventAction.isActionEnd )
                {
                    if ( ExternalEventAction.isSatisfy )
                    {
                        // Uses code number -2 rather than an ID from ActionList. The return skips
                        // the registered actions, the idle fallback and RequestList.Clear, so
                        // queued requests carry into the next frame.
                        Request request = new Request( new ActionCode( -2 ) );
                        applyRequestAction( ExternalEventAction, request );
                        return;
                    }
                }
            }

            bool isStateChage = false;
            foreach ( CommandAction action in ActionList )
            {
                // An action is a candidate when it reports isSatisfy or a request with its ID is
                // queued. The queued request is preferred, so its code and target are the ones
                // used.
                if ( action.isSatisfy || RequestList.Exists( r => { return r.Code.No == action.ID; } ) )
                {
                    Request request = RequestList.Find( r => { return r.Code.No == action.ID; } );

                    if ( request == null )
                    {
                        request = new Request( action ) { Target = null };
                    }

                    // applyRequestAction returns true once the current action permits the code,
                    // even if the candidate then declines to switch, so the first permitted
                    // candidate ends the search.
                    if ( applyRequestAction( action , request ) )
                    {
                        // リクエスト受け付けた。
                        isStateChage = true;
                        break;
                    }
                }
            }

            RequestList.Clear();

            if ( !isStateChage )
            {
                // When no candidate was accepted, the idle action is requested every frame.
                // Whether it takes over depends on its own request result and on the current
                // action's permission.
                if ( idleAction != null )
                {
                    Request request = new Request( idleAction ) { Target = null };
                    applyRequestAction( idleAction, request );
                }
            }
        }

        private bool applyRequestAction( CommandAction action , Request request )
        {
            // This is the only gate: a current action must permit the requested code, and with no
            // current action every request passes.
            Func<bool> preconditions = () =>
            {
                if ( CurrentAction != null && CurrentAction.isPermitToNext( request.Code ) == false )
                {
                    return false;
                }
                return true;
            };

            if ( !preconditions() )
            {
                return false;
            }


            // ready receives the request's target before request is asked, and it runs even when
            // request then declines.
            action.ready(request.Target);

            bool isChangeState = false;
            isChangeState = action.request( request.Code );


            if ( isChangeState )
            {
                updateCurrentAction( action , request.Code );
            }

            return true;
        }

        private void updateCurrentAction( CommandAction commandAction , ActionCode actionCode )
        {
            // Order matters here. The old action ends, then it becomes LastAction, and the new one
            // starts. The history node is built after start, so it reads the new action's
            // currentCode as it stands after start.
            if ( CurrentAction != null )
            {
                CurrentAction.end();
            }
            LastAction = CurrentAction;
            CurrentAction = commandAction;
            if (CurrentAction != null)
            {
                CurrentAction.start(actionCode);
            }
            History.add(new ActionHistoryNode(commandAction));
        }

        private T registAction<T>( T commandAction ) where T : CommandAction
        {
            commandAction.setup(GameObject, this);
            // setup runs before the action joins ActionList, so every listed action already has
            // its owner and controller.
            ActionList.Add(commandAction);
            return commandAction;
        }

        private T registAction<T>() where T : CommandAction, new()
        {
            return registAction(new T());
        }

        private CommandAction findIdleAction()
        {
            // Returns the first registered action flagged isIdleAction, or null if there is none.
            return ActionList.Find( action => action.isIdleAction );
        }


        public bool forceDrawDebugText
        {
            get { return IsDebugDraw; }
        }

        public void drawDebugText( ref int x, ref int y )
        {
        }
    }
}
