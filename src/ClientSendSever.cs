/*
 * Declares an empty public class with no fields or methods.
 */
using UnityEngine;
using XLua;

public class ClientSendSever
{
}
