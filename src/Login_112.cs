/*
 * Empty subclass; all behaviour comes unchanged from Login.
 */
using UnityEngine;


public class Login_112 : Login
{

}
