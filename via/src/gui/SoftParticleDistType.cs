/*
 * Native-mapped enum of soft-particle distance source: System, Component, Disable or SCALING_ONLY.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum SoftParticleDistType : int {
    System = 0,
    Component = 1,
    Disable = 2,
    SCALING_ONLY = 3,
}
