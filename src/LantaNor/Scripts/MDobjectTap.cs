/*
 * Turns a single tap or click into menu actions by casting a ray from a camera and switching on
 * the name of the collider it hits. Each frame, two flags pick one of four branches. emulateMouse
 * chooses between the Fire1 button and the first touch, and guiCamera chooses between
 * Camera.main's scene objects and guiCam's HUD buttons. Pressing THmusic or THsfx starts a volume
 * drag: it sends adjustingVolume to that object and marks the carousel touch as in use, and the
 * next release only ends that drag. Most other matches play the menuDefalutImpact click and then
 * call a singleton such as MDmainMenuFunctions, MDdata, MDdragonCustomize or MD3DHUDmanager.
 */
using UnityEngine;

[System.Serializable]
public class MDobjectTap : MonoBehaviour
{
    /// <summary>
    /// When true, Update reads the Fire1 button and Input.mousePosition. When false it reads only
    /// the first touch, and the touch branch returns before the mouse branch is reached.
    /// </summary>
    public bool emulateMouse = true;
    public bool guiCamera = false; // setting this to true forces tap object function to follow a Camera GUI's UI
    /// <summary>
    /// The ray uses guiCam only when guiCamera is true; otherwise Camera.main is used, so guiCam
    /// may stay unassigned in that case.
    /// </summary>
    public Camera guiCam; // would work better than emulating mouse interface.
    /// <summary>
    /// Set when a press lands on THmusic or THsfx and cleared on the following release. While it is
    /// set, that release ends the volume drag and skips the usual button handling.
    /// </summary>
    private bool settingUpVolume = false;
    /// <summary>
    /// Optional click sound. Every use is null-checked before playing its legacy audio component,
    /// so leaving this empty just silences the clicks.
    /// </summary>
    public GameObject menuDefalutImpact;
    // Update is called once per frame
    void Update()
    {
        // Touch handling. The whole branch ends with return, so with emulateMouse false the mouse
        // code below never runs.
        if (!emulateMouse)
        {
            // Scene branch: rays from Camera.main pick 3D menu objects, where presses start volume
            // drags and releases trigger buttons.
            if (!guiCamera)
            {
                // Only a single touch is handled; with zero touches, or two or more, nothing
                // happens this frame.
                if (Input.touchCount == 1)
                {
                    // Leaves the frame early while MDmainMenuFunctions.isTouch0Busy returns true,
                    // so a touch already claimed elsewhere does not also press a menu object.
                    if(GALRARIX.MDmainMenuFunctions.isTouch0Busy())
                        return;
                    
                    // A touch has one phase per frame, so at most one of the Began and Ended
                    // blocks below runs for it.
                    Touch touch = Input.touches[0];
                    if (touch.phase == TouchPhase.Began)
                    {
                        // Camera.main is looked up each time a touch begins, so the scene needs a
                        // camera tagged MainCamera for this call to succeed.
                        Ray ray = Camera.main.ScreenPointToRay(touch.position);
                        RaycastHit hit;
                        // The raycast is skipped while MDmainMenuDialog shows a dialog, so objects
                        // behind the dialog cannot be pressed. Physics.Raycast here uses its
                        // default unlimited distance and default layers.
                        if (!MDmainMenuDialog.Instance.showDialog && Physics.Raycast(ray, out hit))
                        {
                            switch (hit.collider.name)
                            {
                                // The volume thumbs react on press rather than release. The
                                // carousel is told the touch is in use, settingUpVolume is raised,
                                // and adjustingVolume(1) reaches any component on the hit object
                                // with that method, such as MDoptionThumb, which then follows the
                                // finger.
                                case "THmusic":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MDcarouselMenu.Instance.touchAlreadyInUse = true;
                                    settingUpVolume = true;
                                    hit.collider.SendMessage("adjustingVolume", 1);
                                    break;
                                // Same as THmusic but sends mode 2. MDoptionThumb only checks that
                                // the mode is nonzero and picks music or effects from its own
                                // MUSIC and SFX flags.
                                case "THsfx":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MDcarouselMenu.Instance.touchAlreadyInUse = true;
                                    settingUpVolume = true;
                                    hit.collider.SendMessage("adjustingVolume", 2);
                                    break;
                            }
                        }
                    }
                    // Releases do the actual button work. A touch that began elsewhere and is
                    // released over an object triggers whatever lies under the release point.
                    if (touch.phase == TouchPhase.Ended)
                    {
                        // A release that ends a volume drag only clears the drag state and
                        // returns, so lifting the finger over another object does not also
                        // activate it.
                        if (settingUpVolume)
                        {
                            if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                            // Clearing touchAlreadyInUse undoes the claim made when the drag began
                            // on THmusic or THsfx.
                            MDcarouselMenu.Instance.touchAlreadyInUse = false;
                            settingUpVolume = false;
                            return;
                        }
                        // A fresh ray is cast from the release position; the hit from the Began
                        // frame is not kept.
                        Ray ray = Camera.main.ScreenPointToRay(touch.position);
                        RaycastHit hit;
                        if (!MDmainMenuDialog.Instance.showDialog && Physics.Raycast(ray, out hit))
                        {
                            // Matching is by exact collider name, so renaming a scene object
                            // disconnects it from its action without any error.
                            switch (hit.collider.name)
                            {
                                // Each arena stores its collider name as the target level and
                                // opens an askLevel dialog with its own title and text. Nothing is
                                // loaded here; the playButton case in the HUD branch later calls
                                // loadTargetLevel.
                                case "arena1": // Zen Garden       :: Arena::
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    // setTargetLevel receives the collider name itself, for
                                    // example arena3, so the collider name doubles as the level
                                    // identifier.
                                    GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                    GALRARIX.MDmainMenuFunctions.showDialog("Garden", "Such a cute garden... Can\n you trim these plants please?", "askLevel");
                                    break;
                                // arena2 to arena6 repeat the arena1 steps, each with its own
                                // dialog title and message.
                                case "arena2": // Healthy forest  :: Arena::
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                    GALRARIX.MDmainMenuFunctions.showDialog("Forest", "So many plants to trim!\n Hell yeah!", "askLevel");
                                    break;
                                case "arena3": // Cemetery       :: Arena::
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                    GALRARIX.MDmainMenuFunctions.showDialog("Cemetery", "Zombies, zombies, zombies...", "askLevel");
                                    break;
                                case "arena4": // Graveyard       :: Arena::
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                    GALRARIX.MDmainMenuFunctions.showDialog("Graveyard", "... much more zombies!\n Slay them!", "askLevel");
                                    break;
                                case "arena5": // Oasis          :: Arena::
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                    GALRARIX.MDmainMenuFunctions.showDialog("Oasis", "Yellow sand, white rocks, green\n ... zombies and plants?!", "askLevel");
                                    break;
                                case "arena6": // Desert         :: Arena::
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                    GALRARIX.MDmainMenuFunctions.showDialog("Desert", "It's time for\n FINAL EXTERMINATION!", "askLevel");
                                    break;
                                // level1 follows the arena pattern with a placeholder title and
                                // text.
                                case "level1":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                    GALRARIX.MDmainMenuFunctions.showDialog("Test level", "testing level", "askLevel");
                                    break;
                                // The camera arrows pass a step of -1 for the left arrow or +1 for
                                // the right arrow to MDdata.setCamera.
                                case "cam<":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MDdata.Instance.setCamera(-1);
                                    break;
                                case "cam>":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MDdata.Instance.setCamera(1);
                                    break;
                                // The difficulty arrows pass the same -1 or +1 steps to
                                // setDifficulty.
                                case "dif<":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MDdata.Instance.setDifficulty(-1);
                                    break;
                                case "dif>":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MDdata.Instance.setDifficulty(1);
                                    break;
                                // Skin swatches pass their index, 0 to 7, to
                                // MDdragonCustomize.updateSkin. Unlike most other buttons, they
                                // play no click sound.
                                case "skin0":
                                    MDdragonCustomize.Instance.updateSkin(0);
                                    break;
                                case "skin1":
                                    MDdragonCustomize.Instance.updateSkin(1);
                                    break;
                                case "skin2":
                                    MDdragonCustomize.Instance.updateSkin(2);
                                    break;
                                case "skin3":
                                    MDdragonCustomize.Instance.updateSkin(3);
                                    break;
                                case "skin4":
                                    MDdragonCustomize.Instance.updateSkin(4);
                                    break;
                                case "skin5":
                                    MDdragonCustomize.Instance.updateSkin(5);
                                    break;
                                case "skin6":
                                    MDdragonCustomize.Instance.updateSkin(6);
                                    break;
                                case "skin7":
                                    MDdragonCustomize.Instance.updateSkin(7);
                                    break;
                                // Opens the external site through Application.OpenURL and writes a
                                // log line; no click sound is played.
                                case "WWW":
                                    Application.OpenURL("http://www.studio.example");
                                    Debug.Log("Openig RENVATOR site.");
                                    break;
                            }
                        }
                    }
                }
            }
            else
            {
                // HUD branch: rays come from guiCam and only releases are handled, so a tap acts
                // when the finger lifts.
                if (Input.touchCount == 1)
                {
                    // Same busy check as the scene branch.
                    if(GALRARIX.MDmainMenuFunctions.isTouch0Busy() ) 
                        return;
                    
                    // Only the Ended phase is acted on, so a touch that began elsewhere and ends
                    // over a button still presses it.
                    Touch touch = Input.touches[0];
                    if (touch.phase == TouchPhase.Ended)
                    {
                        // The ray uses guiCam's projection but hits any collider in the physics
                        // world, so HUD buttons need colliders, and anything closer along that ray
                        // takes the hit.
                        Ray ray = guiCam.ScreenPointToRay(touch.position);
                        RaycastHit hit;
                        // Unlike the scene branch there is no showDialog check, so HUD buttons,
                        // including playButton and backButton, respond while a dialog is shown.
                        if (Physics.Raycast(ray, out hit))
                        {
                            switch (hit.collider.name)
                            {
                                // confirmButton and restartButton both run executeConfirmButton
                                // with whatever currentDialogMode MD3DHUDmanager already holds.
                                case "confirmButton":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MD3DHUDmanager.Instance.executeConfirmButton();
                                    break;
                                // quitButton sets currentDialogMode to quit first, so the shared
                                // confirm routine runs in quit mode. Swapping these two lines
                                // would confirm the previous mode instead.
                                case "quitButton":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MD3DHUDmanager.Instance.currentDialogMode = "quit";
                                    MD3DHUDmanager.Instance.executeConfirmButton();
                                    break;
                                case "restartButton":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MD3DHUDmanager.Instance.executeConfirmButton();
                                    break;
                                // Flips MDdata.isServer on each tap, so two taps restore the
                                // original value.
                                case "changeMultiplayerRole":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    MDdata.Instance.isServer = !MDdata.Instance.isServer;
                                    break;
                                // Calls loadTargetLevel; the only setTargetLevel calls here are in
                                // the arena and level1 cases.
                                case "playButton":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.loadTargetLevel();
                                    break;
                                // Calls hideDialog, the counterpart of the showDialog calls made
                                // by the arena and level1 taps.
                                case "backButton":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.hideDialog();
                                    break;
                                case "confirmNameButton":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.setPlayerName();
                                    break;
                                // The carousel arrows and the numbered menu entries do no work
                                // here. Each plays the click and sends tap to the hit object,
                                // whose own components decide what happens.
                                case ">":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    hit.collider.SendMessage("tap");
                                    break;
                                case "<":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    hit.collider.SendMessage("tap");
                                    break;
                                // The numeric prefix is part of each collider name and must match
                                // exactly.
                                case "0_arena":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    hit.collider.SendMessage("tap");
                                    break;
                                case "1_awards":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    hit.collider.SendMessage("tap");
                                    break;
                                case "2_campaign":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    hit.collider.SendMessage("tap");
                                    break;
                                case "3_home":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    hit.collider.SendMessage("tap");
                                    break;
                                case "5_multiplayer":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    hit.collider.SendMessage("tap");
                                    break;
                                case "4_options":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    hit.collider.SendMessage("tap");
                                    break;
                                // Both buttons call showGameCenter, and the string achivement or
                                // leaderboard is the only difference between them.
                                case "gameCenterButtonA":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.showGameCenter("achivement");
                                    break;
                                case "gameCenterButtonL":
                                    if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                    GALRARIX.MDmainMenuFunctions.showGameCenter("leaderboard");
                                    break;
                            }
                        }
                    }
                }
            }
            // The touch frame ends here; the branch below runs only when emulateMouse is true.
            return;
        }

        // Mouse emulation mirrors the touch code: a Fire1 press and release stand in for touch
        // Began and Ended, and Input.mousePosition is the screen point. A change to one branch
        // needs the same change in the other.
        if (emulateMouse)
        {
            if (!guiCamera)
            {
                // GetButtonDown is true only in the frame the button goes down, so a volume drag
                // starts once per press.
                if (Input.GetButtonDown("Fire1"))
                {
                    // Input.mousePosition is in screen pixels, the same space as touch.position,
                    // so the same ScreenPointToRay call works.
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    if (!MDmainMenuDialog.Instance.showDialog && Physics.Raycast(ray, out hit))
                    {
                        switch (hit.collider.name)
                        {
                            // Starts the same volume drag as the touch branch, with mode 1 for
                            // music and mode 2 for effects.
                            case "THmusic":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MDcarouselMenu.Instance.touchAlreadyInUse = true;
                                settingUpVolume = true;
                                hit.collider.SendMessage("adjustingVolume", 1);
                                break;
                            case "THsfx":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MDcarouselMenu.Instance.touchAlreadyInUse = true;
                                settingUpVolume = true;
                                hit.collider.SendMessage("adjustingVolume", 2);
                                break;
                        }
                    }
                }
                // Release handling matches the touch Ended block: a pending volume drag is ended
                // and nothing else fires.
                if (Input.GetButtonUp("Fire1"))
                {
                    if (settingUpVolume)
                    {
                        if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                        MDcarouselMenu.Instance.touchAlreadyInUse = false;
                        settingUpVolume = false;
                        return;
                    }
                    // The ray is cast from the cursor position at release time.
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    if (!MDmainMenuDialog.Instance.showDialog && Physics.Raycast(ray, out hit))
                    {
                        switch (hit.collider.name)
                        {
                            // The arena, level1, camera, difficulty, skin and WWW cases match the
                            // touch branch one for one.
                            case "arena1": // Zen Garden       :: Arena::
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                GALRARIX.MDmainMenuFunctions.showDialog("Garden", "Such a cute garden... Can\n you trim these plants please?", "askLevel");
                                break;
                            case "arena2": // Healthy forest  :: Arena::
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                GALRARIX.MDmainMenuFunctions.showDialog("Forest", "So many plants to trim!\n Hell yeah!", "askLevel");
                                break;
                            case "arena3": // Cemetery       :: Arena::
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                GALRARIX.MDmainMenuFunctions.showDialog("Cemetery", "Zombies, zombies, zombies...", "askLevel");
                                break;
                            case "arena4": // Graveyard       :: Arena::
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                GALRARIX.MDmainMenuFunctions.showDialog("Graveyard", "... much more zombies!\n Slay them!", "askLevel");
                                break;
                            case "arena5": // Oasis          :: Arena::
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                GALRARIX.MDmainMenuFunctions.showDialog("Oasis", "Yellow sand, white rocks, green\n ... zombies and plants?!", "askLevel");
                                break;
                            case "arena6": // Desert         :: Arena::
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                GALRARIX.MDmainMenuFunctions.showDialog("Desert", "It's time for\n FINAL EXTERMINATION!", "askLevel");
                                break;
                            case "level1":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.setTargetLevel(hit.collider.name);
                                GALRARIX.MDmainMenuFunctions.showDialog("Test level", "testing level", "askLevel");
                                break;
                            case "cam<":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MDdata.Instance.setCamera(-1);
                                break;
                            case "cam>":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MDdata.Instance.setCamera(1);
                                break;
                            case "dif<":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MDdata.Instance.setDifficulty(-1);
                                break;
                            case "dif>":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MDdata.Instance.setDifficulty(1);
                                break;
                            case "skin0":
                                MDdragonCustomize.Instance.updateSkin(0);
                                break;
                            case "skin1":
                                MDdragonCustomize.Instance.updateSkin(1);
                                break;
                            case "skin2":
                                MDdragonCustomize.Instance.updateSkin(2);
                                break;
                            case "skin3":
                                MDdragonCustomize.Instance.updateSkin(3);
                                break;
                            case "skin4":
                                MDdragonCustomize.Instance.updateSkin(4);
                                break;
                            case "skin5":
                                MDdragonCustomize.Instance.updateSkin(5);
                                break;
                            case "skin6":
                                MDdragonCustomize.Instance.updateSkin(6);
                                break;
                            case "skin7":
                                MDdragonCustomize.Instance.updateSkin(7);
                                break;
                            case "WWW":
                                Application.OpenURL("http://www.studio.example");
                                Debug.Log("Openig RENVATOR site.");
                                break;
                        }
                    }
                }
            }
            else
            {
                // Unlike the touch HUD branch, mouse HUD buttons fire on press (GetButtonDown)
                // rather than on release.
                if (Input.GetButtonDown("Fire1"))
                {
                    // guiCam must be assigned whenever guiCamera is true, because both HUD
                    // branches use it without a null check.
                    Ray ray = guiCam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    // There is no dialog check here either, as in the touch HUD branch.
                    if (Physics.Raycast(ray, out hit))
                    {
                        switch (hit.collider.name)
                        {
                            // The HUD actions are the same as in the touch branch, including
                            // quitButton setting the quit mode before confirming.
                            case "confirmButton":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MD3DHUDmanager.Instance.executeConfirmButton();
                                break;
                            case "quitButton":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MD3DHUDmanager.Instance.currentDialogMode = "quit";
                                MD3DHUDmanager.Instance.executeConfirmButton();
                                break;
                            case "restartButton":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MD3DHUDmanager.Instance.executeConfirmButton();
                                break;
                            // Toggles the server flag on each press, as in the touch branch.
                            case "changeMultiplayerRole":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                MDdata.Instance.isServer = !MDdata.Instance.isServer;
                                break;
                            // Calls loadTargetLevel, as in the touch HUD branch.
                            case "playButton":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.loadTargetLevel();
                                break;
                            case "backButton":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.hideDialog();
                                break;
                            case "confirmNameButton":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.setPlayerName();
                                break;
                            // Sends tap to the hit object, the same as in the touch branch.
                            case ">":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                hit.collider.SendMessage("tap");
                                break;
                            case "<":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                hit.collider.SendMessage("tap");
                                break;
                            case "0_arena":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                hit.collider.SendMessage("tap");
                                break;
                            case "1_awards":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                hit.collider.SendMessage("tap");
                                break;
                            case "2_campaign":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                hit.collider.SendMessage("tap");
                                break;
                            case "3_home":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                hit.collider.SendMessage("tap");
                                break;
                            case "5_multiplayer":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                hit.collider.SendMessage("tap");
                                break;
                            case "4_options":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                hit.collider.SendMessage("tap");
                                break;
                            // Makes the same showGameCenter calls as the touch branch.
                            case "gameCenterButtonA":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.showGameCenter("achivement");
                                break;
                            case "gameCenterButtonL":
                                if (menuDefalutImpact != null) menuDefalutImpact.audio.Play();
                                GALRARIX.MDmainMenuFunctions.showGameCenter("leaderboard");
                                break;
                        }
                    }
                }
            }
            // Update has no work after either input branch.
            return;
        }
    }
}
