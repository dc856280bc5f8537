/*
 * Runs a shadow-puzzle interaction through a load state machine kept in NowState. If InteractObj
 * resolves, start configures it at once. Otherwise the item last selected through GameManager is
 * loaded by the player's Inventory search resource, then detached and given an
 * InteractShadowPuzzle component. setInit copies the puzzle, camera and light settings into that
 * component, hands it the player and turns the spot light on. Later updates wait for IsReturn,
 * then turn the light off, end or fail from ReturnSuccess, and unload the resource.
 */
namespace app.fsm;

using via;
using via.fsm;
using via.attribute;
using via.render;

[Description("影絵パズルを実行する")]
public class ShadowPuzzleSet : Action {

    [DataMember]
    private ObjectManager.SelectableContainerObjectName InteractObjContainer = new ObjectManager.SelectableContainerObjectName();

    public GameObjectRef InteractObj;

    protected GameObject InteractObjObj;

    [DataMember]
    private ObjectManager.SelectableContainerObjectName LightObjContainer = new ObjectManager.SelectableContainerObjectName();

    public GameObjectRef LightObj;

    protected GameObject LightObjObj;

    public GameObjectRef ShadowTargetObj;

    public vec3 PuzzleSuccessAngle = new vec3(0.0f, 0.0f, 0.0f);
    public vec3 PuzzleSuccessMargin = new vec3(0.0f, 0.0f, 0.0f);
    public vec3 PuzzlePosInit = new vec3(0.0f, 0.0f, 0.0f);
    public vec3 PuzzleAngleInit = new vec3(0.0f, 0.0f, 0.0f);
    public vec3 PuzzleScaleInit = new vec3(0.0f, 0.0f, 0.0f);
    public vec3 CameraPosInit = new vec3(0.0f, 0.0f, 0.0f);
    public vec3 CameraAngleInit = new vec3(0.0f, 0.0f, 0.0f);
    public float CamerFovInit = 70;

    public bool ErrorEndSet = false;

    /// <summary>
    /// Copied from GameManager in start when a load is needed. The empty string means no item, and
    /// loadInit then goes to LoadFailed.
    /// </summary>
    private string LastSelectItemID = "";

    /// <summary>
    /// Passed on to the puzzle. It is true on the direct path, and otherwise true only when the
    /// last selection result was Success.
    /// </summary>
    private bool IsCorrectItem = true;

    private InteractShadowPuzzle _InteractShadowPuzzle;

    public enum LoadState {
        NotStart,
        LoadInit,
        LoadWait,
        LoadEnd,
        LoadFailed,
    }
    private LoadState NowState = LoadState.NotStart;
    private Inventory _OwnerInventory = null;
    private float _LoadTimer = 0.0f;

    public override void start(ActionArg arg) {
        _LoadTimer = 0.0f;
        // Whether the reference resolves decides the path. If it does, no load is needed,
        // IsCorrectItem is forced to true, and the puzzle is set up immediately.
        GameManager.getGameObject(InteractObj, ref InteractObjObj);
        if (InteractObjObj == null) {
            NowState = LoadState.LoadInit;
            LastSelectItemID = SingletonBehavior<GameManager>.Instance.LastSelectItemID;
            if (SingletonBehavior<GameManager>.Instance.LastSelectItemResult == ItemSelectReaction.Result.Success) {
                IsCorrectItem = true;
            } else {
                IsCorrectItem = false;
            }
        } else {
            NowState = LoadState.LoadEnd;
            IsCorrectItem = true;
            setInit(arg);
            return;
        }
    }

    public override void update(ActionArg arg) {
        if (arg.DoneAction) {
            return;
        }
        switch (NowState) {
            // This branch handles NotStart and LoadEnd. After a load InteractObjObj is still null,
            // so the first pass here calls setInit to take the loaded root, and it retries each
            // update while the object stays unresolved.
            default: {
                    if (InteractObjObj == null) {
                        setInit(arg);
                    }

                    if (_InteractShadowPuzzle != null && _InteractShadowPuzzle.IsReturn == true) {
                        //ライトを消す
                        if (LightObjObj != null) {
                            var slComp = LightObjObj.getComponent<SpotLight>();
                            if (slComp) {
                                slComp.Enabled = false;
                            }
                        }

                        //リターン
                        if (_InteractShadowPuzzle.ReturnSuccess == true) {
                            arg.notifyActionEnd();
                        } else {
                            arg.notifyActionFailed();
                        }
                        // The resource is released after the result is sent, and only when a load
                        // has set _OwnerInventory.
                        if (_OwnerInventory != null && _OwnerInventory.SearchResource != null) {
                            _OwnerInventory.SearchResource.unloadResource();
                        }
                    }
                    break;
                }
            case LoadState.LoadInit: {
                    loadInit(arg);
                    break;
                }
            case LoadState.LoadWait: {
                    loadWait(arg);
                    break;
                }
            case LoadState.LoadFailed: {
                    if (_OwnerInventory != null && _OwnerInventory.SearchResource != null) {
                        _OwnerInventory.SearchResource.unloadResource();
                    }
                    // Player movement, locked in loadInit, is unlocked before failing, and any
                    // partly loaded resource is released first.
                    SingletonBehavior<GameManager>.Instance.setPlayerMove(true, PlayerDefine.OperationLayer.Interact);
                    arg.notifyActionFailed();
                    break;
                }
        }
    }


    private void loadInit(ActionArg arg) {
        // Movement on the Interact layer is locked before the load starts and unlocked again in
        // setInit or on failure. A missing item ID, player or Inventory goes straight to
        // LoadFailed.
        if (LastSelectItemID != "") {
            var plObj = GameManager.getPlayer();
            if (plObj != null) {
                _OwnerInventory = plObj.getComponent<Inventory>();
                if (_OwnerInventory != null) {
                    SingletonBehavior<GameManager>.Instance.setPlayerMove(false, PlayerDefine.OperationLayer.Interact);
                    _OwnerInventory.SearchResource.loadResource(LastSelectItemID);
                    NowState = LoadState.LoadWait;
                    return;
                }
            }
        }
        NowState = LoadState.LoadFailed;
    }

    private void loadWait(ActionArg arg) {
        // Once loaded, a missing root object fails the load. While not loaded, _LoadTimer (reset
        // in start) grows by Application.ElapsedSecond, and when the sum reaches 60 the load
        // fails.
        if (_OwnerInventory.SearchResource.isLoadedResource()) {
            if (_OwnerInventory.SearchResource.DetailSearchRootGameObj != null) {
                //親子関係を崩す
                _OwnerInventory.SearchResource.DetailSearchRootGameObj.Transform.Parent = null;

                // The component is added here so setInit can find it with getComponent on the
                // loaded root.
                _OwnerInventory.SearchResource.DetailSearchRootGameObj.createComponent<InteractShadowPuzzle>();

                NowState = LoadState.LoadEnd;
            } else {
                NowState = LoadState.LoadFailed;
            }
        } else {
            _LoadTimer += Application.ElapsedSecond;
            if (_LoadTimer >= 60) {
                NowState = LoadState.LoadFailed;
            }
        }
    }

    private void setInit(ActionArg arg) {
        if (InteractObjObj == null) {
            // After a load the interact object is the loaded root; on the direct path start has
            // already set it.
            InteractObjObj = _OwnerInventory.SearchResource.DetailSearchRootGameObj;
        }

        if (InteractObjObj  == null) {
            return;
        }

        GameManager.getGameObject(LightObj, ref LightObjObj);
        if (LightObjObj == null) {
            // When the light reference does not resolve, the light falls back to a container
            // lookup with a null ID.
            GameManager.getCharacter(null, LightObjContainer, ref LightObjObj);
        }

        _InteractShadowPuzzle = InteractObjObj.getComponent<InteractShadowPuzzle>();
        if (_InteractShadowPuzzle != null) {
            SingletonBehavior<GameManager>.Instance.setPlayerMove(true, PlayerDefine.OperationLayer.Interact);
            _InteractShadowPuzzle.PuzzleSuccessAngle = PuzzleSuccessAngle;
            _InteractShadowPuzzle.PuzzleSuccessMargin = PuzzleSuccessMargin;

            _InteractShadowPuzzle.PuzzlePosInit = PuzzlePosInit;
            _InteractShadowPuzzle.PuzzleAngleInit = PuzzleAngleInit;
            _InteractShadowPuzzle.PuzzleScaleInit = PuzzleScaleInit;

            _InteractShadowPuzzle.CameraPosInit = CameraPosInit;
            _InteractShadowPuzzle.CameraAngleInit = CameraAngleInit;
            _InteractShadowPuzzle.CamerFovInit = CamerFovInit;

            _InteractShadowPuzzle.ErrorEndSet = ErrorEndSet;

            _InteractShadowPuzzle.IsCorrectItem = IsCorrectItem;
            // ShadowTargetObj and the light are passed only when set; otherwise the component
            // keeps its own values.
            if (!ShadowTargetObj.IsEmpty && ShadowTargetObj.Target != null) {
                _InteractShadowPuzzle.ShadowTargetObj = ShadowTargetObj.Target;
            }
            if (LightObjObj != null) {
                _InteractShadowPuzzle.ShadowLightObj = LightObjObj;
            }

            _InteractShadowPuzzle.setInteract(GameManager.getPlayer());
        } else {
            debug.errorLine("インタラクトのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
            return;
        }
        if (LightObjObj != null) {
            var slComp = LightObjObj.getComponent<SpotLight>();
            if (slComp) {
                slComp.Enabled = true;
            }
        }
    }
}
