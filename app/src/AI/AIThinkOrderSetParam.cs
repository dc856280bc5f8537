/*
 * Holds the owner of an order's parameters; isValid stays true unless a subclass overrides it.
 */
using via;

namespace app.AI
{
  /// <summary>
  /// 命令パラメータ
  /// </summary>
  public class AIThinkOrderSetParam
  {
    public GameObject owner { get; private set; }

    public virtual bool isValid
    {
      get { return true; }
    }

    public AIThinkOrderSetParam()
    {
    }

    public void setup(GameObject owner)
    {
      this.owner = owner;
    }
  }

}
