/*
 * Empty subclass; all behaviour comes from GameController.
 */
using UnityEngine;

public class TutorialGameController : GameController
{
}
