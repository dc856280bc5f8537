using via;
using via.attribute;
using via.gui;
using via.render;


namespace app
{
}
