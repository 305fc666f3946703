/*
 * Runs the ability screen. Escape or the Back handler refreshes the profile icon and fades to the
 * Map scene, and the two arrow handlers page the ability store forward or back. Update ignores
 * Escape while a pop-up or tutorial is showing, so the key cannot leave the scene in the middle of
 * a dialog. Start looks up the ability tree stored under the key T1 in the ability tree pool.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;

public class AbilityController : MonoBehaviour {

  [SerializeField] private AbilityPanel abilityPanel;
  [SerializeField] private AbilityStore abilityStore;

  void Update()
  {
    if( KJPopUp.Singleton.IsShowing || KJSingleton<TutorialController>.Singleton.TutorialInProgress )
      return;

    if( Input.GetKeyDown( KeyCode.Escape ) )
      Back();
  }

  public void Back()
  {
    // check same code in StoryController.cs also
    Profile.Singleton.SetSonnyIcon();
    KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene( "Map" );
  }

  public void OnTapButtonRight()
  {
    abilityStore.ChangePage( true );
  }

  public void OnTapButtonLeft()
  {
    abilityStore.ChangePage( false );
  }

  void Start () 
  {
    AbilityTreePool pool = KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree["T1"];
  }

  // test method to save data as xml
  // result shows that this way of saving is very messy, and when loading again from xml, the :, | and * in the data becomes :( 2 etc
  private void _SaveDataTest()
  {
    // Adds the same script and the same conversation twice each, saves the container, then loads
    // the chapter file and logs each conversation with a running count.
    ScriptContainer sData = new ScriptContainer();
    _StoryScriptData s = new _StoryScriptData();
    s.id = "1";
    s.name = "Zone1";
    ConversationData c = new ConversationData();
    c.character_id = "1";
    c.character_name = "Sonny";
    c.id = "1";
    c.script_type = "None";
    c.conversation = "KASHFOIAHFOFAFHFPO:";
    s.conversationData.Add( c );
    s.conversationData.Add( c );
    sData.storyScript.Add( s );
    sData.storyScript.Add( s );

    string testFile = "Assets/Resources/XML/test2.xml";
    sData.Save( testFile );

    // load test
    string chapterFile = Path.Combine( Application.dataPath, "Resources/XML/chapter.xml" );
    Debug.Log( chapterFile );
    ScriptContainer sData2 = ScriptContainer.Load( chapterFile );
    Debug.Log( sData2.storyScript.Count );
    int count = 0;
    foreach ( var scriptData in sData2.storyScript )
    {
      foreach ( var convo in scriptData.conversationData )
      {
        Debug.Log( count = count + 1 );
        Debug.Log( convo.conversation );
      }
    }
  }
}
