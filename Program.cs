// The example: it does the Unity engine's part. It builds the scene, calls Awake and Start,
// then presses the button each line of input names ("offline" and "online" set the device's
// network), runs one frame and prints what the screen shows.
using System;
using System.Reflection;
using UnityEngine;

Shop shop = new Shop();
Demo demo = new Demo();
demo.CheckNoloadVideoDialog = new GameObject();
demo.checkNetwork = new GameObject();
demo.checkNetwork.SetActive(false);
shop.SendMessage("Awake");
demo.SendMessage("Awake");
demo.SendMessage("Start");
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line == "offline" || line == "online")
    {
        Application.internetReachability = line == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }
    else if (typeof(Demo).GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null)
    {
        demo.SendMessage(line);
    }
    else
    {
        Console.WriteLine("There is no button " + line);
    }
    demo.SendMessage("Update");
    Console.WriteLine("no-video dialog: " + demo.CheckNoloadVideoDialog.activeSelf + ", network dialog: " + demo.checkNetwork.activeSelf + ", coins: " + shop.coins);
}
