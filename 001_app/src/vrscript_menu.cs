using via;
using via.attribute;
using via.gui;
using via.sound;
using via.io;
using via.render;


namespace app
{
}
