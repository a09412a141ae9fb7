using UnityEngine;

public static class Program {
    public static void Main(string[] args) {
        Random.InitState(1);
        PlayerPrefs.SetInt("animal", 1);
        GameScene scene = GameScene.Load(1, 5, 10f);
        GameScene.Run(3f);
        System.Console.WriteLine("pets " + GameScene.Pets().Length + " enemies " + GameObject.FindGameObjectsWithTag("Enemy").Length + " errors " + Engine.errors.Count);
    }
}
