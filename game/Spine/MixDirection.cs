/*
 * In is 0 and the default, and Out is 1.
 */
namespace Spine {
public enum MixDirection { In, Out }
}
