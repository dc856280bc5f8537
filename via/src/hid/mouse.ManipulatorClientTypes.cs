/*
 * Groups the enums that select which client feeds mouse input. The Default types list only
 * concrete sources, the plain types add Null and two default choices, and the Dev variants keep a
 * subset with the same numbers, so a value keeps its meaning when cast across these enums.
 * impl.ManipulatorClientType uses implicit numbering that lands on the same 0 to 6.
 */
namespace via.hid
{
  public static class mouse
  {
    [via.attribute.NativeType]
    public enum ManipulatorClientDefaultType
    {
      DirectInput = 1,
      RawInput = 2,
      WindowMessage = 3,
      GlobalParameter = 4,
    }

    [via.attribute.NativeType]
    public enum ManipulatorClientDefaultTypeDev
    {
      WindowMessage = 3,
      GlobalParameter = 4,
    }

    [via.attribute.NativeType]
    public enum ManipulatorClientType
    {
      Null = 0,
      DirectInput = 1,
      RawInput = 2,
      WindowMessage = 3,
      GlobalParameter = 4,
      RuntimeDefault = 5,
      ToolDefault = 6,
    }

    [via.attribute.NativeType]
    public enum ManipulatorClientTypeDev
    {
      Null = 0,
      WindowMessage = 3,
      GlobalParameter = 4,
      ToolDefault = 6,
    }

    public static class impl
    {
      [via.attribute.NativeType]
      public enum ManipulatorClientType
      {
        Null,
        DirectInput,
        RawInput,
        WindowMessage,
        GlobalParameter,
        RuntimeDefault,
        ToolDefault,
      }
    }
  }
}
