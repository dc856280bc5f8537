#pragma warning disable 0109 

namespace via
{
}
