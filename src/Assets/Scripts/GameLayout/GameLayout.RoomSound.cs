/*
 * Turns a room sound message from the server into local audio and, for some sound kinds, a short
 * on-screen picture or screen effect. ReceiveSound reads the message fields in a fixed order, then
 * branches on the sound kind. Kind 0 plays a skill sound and flashes a role card, kind 1 plays a
 * card sound chosen by the sender's role sex, and kind 2 plays an effect sound; one effect also
 * shows a screen overlay, the sender's portrait and a handheld vibration. Player slots come from
 * data.matcRoom.UserInfoList and role sexes from data.RoleInfoList, both read here and never
 * changed. Audio goes through the Music component on the scene object named Root, and visuals
 * through children of Main.
 */
using UnityEngine.UI;
using UnityEngine;

public partial class GameLayout : PanelBase {
    /// <summary>
    /// Handles one room sound message. The argument is cast to ProtocolBytes with no type check, so
    /// it must be a byte protocol or the cast throws. Nothing is returned: the results are sound
    /// playback, sprite changes, started coroutines and vibration. A Soundtype other than 0, 1 or 2
    /// reads the fields and then does nothing.
    /// </summary>
    public void ReceiveSound(ProtocolBase protoBase) {
        // Read offset into the message. Each Get call reads at start and writes the position after
        // that field back through ref, so the reads below must stay in this exact order to match
        // the sender's layout.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        // The leading string is the protocol name. It is read so that start moves past it to the
        // first integer.
        string protoName = protocol.GetString(start, ref start);
        // The value of this integer is dropped, but the read must still happen. Without it,
        // userid, Soundtype and role would each be taken from the field before their own.
        protocol.GetInt(start, ref start);
        // ID of the player who caused the sound, matched against the slot IDs in UserInfoList
        // below. In kind 0, a value of 0 means only the sound plays.
        int userid = protocol.GetInt(start, ref start);
        // Chooses the branch below. Values 0, 1 and 2 are handled; any other value only consumes
        // the message.
        int Soundtype = protocol.GetInt(start, ref start);//音效类型
        // The item number for the chosen branch: a skill in kind 0, a card in kind 1 and an effect
        // in kind 2. Each branch maps it through its own index table, so the same number means
        // different things per kind.
        int role = protocol.GetInt(start, ref start);

        // Looked up by name on every message. GameObject.Find returns only an active object and
        // null when none matches; with null, all sounds are skipped, while kind 0 still shows its
        // card.
        GameObject MusicObj = GameObject.Find("Root");
        // Skill sound: plays the skill clip and, for a known sender, flashes a role card on the
        // side that matches the sender's team.
        if (Soundtype == 0) {
            // Only the sound depends on Root; the card display below runs even when Root is
            // missing.
            if (MusicObj != null) {
                Music music = MusicObj.GetComponent<Music>();
                // Skill clips are indexed from zero while role numbers start at 1, so role 1 plays
                // PlaySkillMusic(0) and role 12 plays PlaySkillMusic(11).
                music.PlaySkillMusic(role - 1);
            }
            // A userid of 0 plays the sound only, with no card shown.
            if (userid != 0) {
                // Scans six room slots, so UserInfoList must hold at least six entries whenever
                // userid is nonzero. The loop does not stop at a match, so every slot whose ID
                // equals userid runs the block below.
                for (int i = 0; i < 6; i++) {
                    if (data.matcRoom.UserInfoList[i].ID == userid) {
                        // A sender on the local player's team gets the left element and the
                        // ShowUserImage22/ShowUserImage2 coroutines. Any other team gets the right
                        // element and the ShowUserImage11/ShowUserImage1 pair.
                        if (data.matcRoom.UserInfoList[i].Team == data.MyTeam) {
                            // img is the ShowUserImg container and img2 its left child. Both are
                            // found by name on every call, so renaming either object in the scene
                            // breaks this path.
                            Transform img = Main.Find("ShowUserImg");
                            Transform img2 = Main.Find("ShowUserImg").Find("ShowUserImg_L");
                            // Coroutines are started by method name on this component. The strings
                            // must match the coroutine method names exactly, and the same strings
                            // can stop them. StartCoroutine runs each coroutine up to its first
                            // yield before returning, so that first step happens before the sprite
                            // below is assigned.
                            StartCoroutine("ShowUserImage22", img);
                            StartCoroutine("ShowUserImage2", img2);
                            // Only the sprite assignment is guarded here. A role below 1 or above
                            // 42 matches no case and leaves the previously shown sprite in place.
                            if (img2 != null) {
                                // Maps a role to a card index, and the map is not simply role
                                // minus one. Roles 2 to 5 map to 4, 1, 2 and 3, and role 8 maps to
                                // 8. From role 9 to 33 the index is role plus 1, so role 20 shows
                                // YesLightRoleCardImg[21] and role 33 shows [34].
                                switch (role) {
                                    case 1:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[0];
                                        break;
                                    case 2:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[4];
                                        break;
                                    case 3:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[1];
                                        break;
                                    case 4:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[2];
                                        break;
                                    case 5:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[3];
                                        break;
                                    case 6:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[5];
                                        break;
                                    case 7:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[6];
                                        break;
                                    case 8:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[8];
                                        break;
                                    // Start of the role plus 1 run: role 9 shows index 10, and
                                    // every case through role 33 follows the same offset.
                                    case 9:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[10];
                                        break;
                                    case 10:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[11];
                                        break;
                                    case 11:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[12];
                                        break;
                                    case 12:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[13];
                                        break;
                                    case 13:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[14];
                                        break;
                                    case 14:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[15];
                                        break;
                                    case 15:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[16];
                                        break;
                                    case 16:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[17];
                                        break;
                                    case 17:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[18];
                                        break;
                                    case 18:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[19];
                                        break;
                                    case 19:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[20];
                                        break;
                                    case 20:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[21];
                                        break;
                                    case 21:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[22];
                                        break;
                                    case 22:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[23];
                                        break;
                                    case 23:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[24];
                                        break;
                                    case 24:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[25];
                                        break;
                                    case 25:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[26];
                                        break;
                                    case 26:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[27];
                                        break;
                                    case 27:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[28];
                                        break;
                                    case 28:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[29];
                                        break;
                                    case 29:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[30];
                                        break;
                                    case 30:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[31];
                                        break;
                                    case 31:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[32];
                                        break;
                                    case 32:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[33];
                                        break;
                                    case 33:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[34];
                                        break;
                                    // Roles 34 to 39 reuse cards already picked for lower roles.
                                    // Role 34 shares index 23 with role 22, 35 shares 25 with role
                                    // 24, 36 shares 27 with role 26, 37 shares 30 with role 29, 38
                                    // shares 32 with role 31, and 39 shares 33 with role 32.
                                    case 34:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[23];
                                        break;
                                    case 35:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[25];
                                        break;
                                    case 36:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[27];
                                        break;
                                    case 37:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[30];
                                        break;
                                    case 38:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[32];
                                        break;
                                    case 39:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[33];
                                        break;
                                    // Roles 40 and 41 both show index 35, the highest index this
                                    // table asks for, so YesLightRoleCardImg needs at least 36
                                    // sprites before either role arrives.
                                    case 40:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[35];
                                        break;
                                    case 41:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[35];
                                        break;
                                    // Role 42 shows index 2, the same card as role 4.
                                    case 42:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[2];
                                        break;
                                }
                            }
                        }
                        else {
                            // Opponent side: the same container, but its right child and the
                            // ShowUserImage11 and ShowUserImage1 coroutines instead of the
                            // left-side pair.
                            Transform img = Main.Find("ShowUserImg");
                            Transform img2 = Main.Find("ShowUserImg").Find("ShowUserImg_R");
                            // Started by name like the left side; each coroutine runs to its first
                            // yield before the sprite for img2 is set.
                            StartCoroutine("ShowUserImage11", img);
                            StartCoroutine("ShowUserImage1", img2);
                            if (img2 != null) {
                                // Same role-to-index table as the left side. A change to one table
                                // needs the same change here, or the two sides show different
                                // cards for one role.
                                switch (role) {
                                    case 1:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[0];
                                        break;
                                    case 2:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[4];
                                        break;
                                    case 3:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[1];
                                        break;
                                    case 4:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[2];
                                        break;
                                    case 5:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[3];
                                        break;
                                    case 6:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[5];
                                        break;
                                    case 7:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[6];
                                        break;
                                    case 8:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[8];
                                        break;
                                    case 9:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[10];
                                        break;
                                    case 10:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[11];
                                        break;
                                    case 11:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[12];
                                        break;
                                    case 12:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[13];
                                        break;
                                    case 13:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[14];
                                        break;
                                    case 14:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[15];
                                        break;
                                    case 15:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[16];
                                        break;
                                    case 16:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[17];
                                        break;
                                    case 17:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[18];
                                        break;
                                    case 18:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[19];
                                        break;
                                    case 19:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[20];
                                        break;
                                    case 20:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[21];
                                        break;
                                    case 21:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[22];
                                        break;
                                    case 22:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[23];
                                        break;
                                    case 23:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[24];
                                        break;
                                    case 24:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[25];
                                        break;
                                    case 25:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[26];
                                        break;
                                    case 26:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[27];
                                        break;
                                    case 27:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[28];
                                        break;
                                    case 28:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[29];
                                        break;
                                    case 29:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[30];
                                        break;
                                    case 30:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[31];
                                        break;
                                    case 31:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[32];
                                        break;
                                    case 32:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[33];
                                        break;
                                    case 33:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[34];
                                        break;
                                    case 34:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[23];
                                        break;
                                    case 35:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[25];
                                        break;
                                    case 36:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[27];
                                        break;
                                    case 37:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[30];
                                        break;
                                    case 38:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[32];
                                        break;
                                    case 39:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[33];
                                        break;
                                    case 40:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[35];
                                        break;
                                    case 41:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[35];
                                        break;
                                    case 42:
                                        img2.GetComponent<Image>().sprite = YesLightRoleCardImg[2];
                                        break;

                                }
                            }

                        }
                    }
                }
            }
        }
        else if (Soundtype == 1)//卡片
        {
            // Stays empty when the sender is not in the six slots, or when its RoleID has no entry
            // in RoleInfoList. Empty then falls to the else branch below.
            string Sex = string.Empty;
            // Finds the sender's slot, then the role record whose roleId equals that slot's
            // RoleID. The inner break stops at the first matching record and the outer break at
            // the first matching slot, so duplicates after the first are ignored.
            for (int i = 0; i < 6; i++) {
                if (userid == data.matcRoom.UserInfoList[i].ID) {
                    for (int j = 0; j < data.RoleInfoList.Count; j++) {
                        if (data.RoleInfoList[j].roleId == data.matcRoom.UserInfoList[i].RoleID) {
                            Sex = data.RoleInfoList[j].roleSex;
                            break;
                        }
                    }
                    break;
                }
            }
            // Card clips come in pairs per card. The "男" role sex takes the even index 2 × (role −
            // 1), and every other value, including empty, takes the odd index right after it. Card
            // 3 therefore plays 4 here and 5 in the else branch.
            if (Sex == "男") {
                if (MusicObj != null) {
                    Music music = MusicObj.GetComponent<Music>();
                    // Only cards 1 to 15 have a clip; any other value plays nothing. This branch
                    // calls PlayCardMusic with even indexes 0 to 28.
                    switch (role) {
                        case 1:
                            music.PlayCardMusic(0);
                            break;
                        case 2:
                            music.PlayCardMusic(2);
                            break;
                        case 3:
                            music.PlayCardMusic(4);
                            break;
                        case 4:
                            music.PlayCardMusic(6);
                            break;
                        case 5:
                            music.PlayCardMusic(8);
                            break;
                        case 6:
                            // Card 6: 2 × (6 − 1) = 10.
                            music.PlayCardMusic(10);
                            break;
                        case 7:
                            music.PlayCardMusic(12);
                            break;
                        case 8:
                            music.PlayCardMusic(14);
                            break;
                        case 9:
                            music.PlayCardMusic(16);
                            break;
                        case 10:
                            music.PlayCardMusic(18);
                            break;
                        case 11:
                            music.PlayCardMusic(20);
                            break;
                        case 12:
                            music.PlayCardMusic(22);
                            break;
                        case 13:
                            music.PlayCardMusic(24);
                            break;
                        case 14:
                            music.PlayCardMusic(26);
                            break;
                        case 15:
                            // Card 15 reaches index 28, the last even index requested.
                            music.PlayCardMusic(28);
                            break;
                    }
                }
            }
            else {
                // Odd half of each pair, index 2 × (role − 1) + 1. It is used for every role sex
                // other than "男", including the empty fallback when the sender could not be
                // matched.
                if (MusicObj != null) {
                    Music music = MusicObj.GetComponent<Music>();
                    // Same range as the even table: cards 1 to 15, indexes 1 to 29, and nothing
                    // for other values.
                    switch (role) {
                        case 1:
                            music.PlayCardMusic(1);
                            break;
                        case 2:
                            music.PlayCardMusic(3);
                            break;
                        case 3:
                            music.PlayCardMusic(5);
                            break;
                        case 4:
                            music.PlayCardMusic(7);
                            break;
                        case 5:
                            music.PlayCardMusic(9);
                            break;
                        case 6:
                            music.PlayCardMusic(11);
                            break;
                        case 7:
                            music.PlayCardMusic(13);
                            break;
                        case 8:
                            music.PlayCardMusic(15);
                            break;
                        case 9:
                            music.PlayCardMusic(17);
                            break;
                        case 10:
                            music.PlayCardMusic(19);
                            break;
                        case 11:
                            music.PlayCardMusic(21);
                            break;
                        case 12:
                            music.PlayCardMusic(23);
                            break;
                        case 13:
                            music.PlayCardMusic(25);
                            break;
                        case 14:
                            music.PlayCardMusic(27);
                            break;
                        case 15:
                            // Card 15 reaches index 29, the largest card clip index this method
                            // asks for.
                            music.PlayCardMusic(29);
                            break;
                    }
                }
            }
        }
        else if (Soundtype == 2) {
            // Effects 20 and 21 are not in the per-effect switch below. Instead the sender's role
            // sex chooses PlayEffectMusic(19) or PlayEffectMusic(20), so both effects sound the
            // same for a given sender.
            if (role == 20 || role == 21) {
                // Same slot and role lookup as the card branch, with the same fallback to the else
                // clip when nothing matches.
                string Sex = string.Empty;
                for (int i = 0; i < 6; i++) {
                    if (userid == data.matcRoom.UserInfoList[i].ID) {
                        for (int j = 0; j < data.RoleInfoList.Count; j++) {
                            if (data.RoleInfoList[j].roleId == data.matcRoom.UserInfoList[i].RoleID) {
                                Sex = data.RoleInfoList[j].roleSex;
                                break;
                            }
                        }
                        break;
                    }
                }
                // The "男" role sex plays clip 19; any other value, including empty, plays clip 20.
                if (Sex == "男") {
                    if (MusicObj != null) {
                        Music music = MusicObj.GetComponent<Music>();
                        music.PlayEffectMusic(19);
                    }
                }
                else {
                    if (MusicObj != null) {
                        Music music = MusicObj.GetComponent<Music>();
                        music.PlayEffectMusic(20);
                    }
                }
            }
            else {
                // Each effect has its own AudioSource child under EffectObj, found by a numeric
                // name. Effects on different children can therefore sound together, while Play on
                // one child restarts that child's clip.
                if (MusicObj != null) {
                    Music music = MusicObj.GetComponent<Music>();
                    // The clip is always EffectMusic[role − 1], but the child name follows a
                    // different rule. For effects 2 to 13 the child is role − 1; for 15 to 19 it
                    // is role − 2. Effect 16, for example, plays EffectMusic[15] on child "14".
                    // Values with no case play nothing.
                    switch (role) {
                        case 2:
                            // The clip must be assigned before Play, because Play uses whatever
                            // clip the source holds at that moment.
                            music.EffectObj.transform.Find("1").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("1").GetComponent<AudioSource>().Play();
                            break;
                        case 3:
                            music.EffectObj.transform.Find("2").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("2").GetComponent<AudioSource>().Play();
                            // Effect 3 is the only case here with visuals. In order, it shows the
                            // SuiPing overlay, plays the Main animation, shows the sender's
                            // portrait and vibrates handhelds.
                            Transform SuiPingBing = Main.Find("SuiPing");
                            if (SuiPingBing != null) {
                                // The overlay is switched on before its coroutine starts. The
                                // coroutine runs on this panel and receives the overlay's
                                // transform as its argument.
                                SuiPingBing.gameObject.SetActive(true);
                                StartCoroutine("SuiPing", SuiPingBing);
                                // Animation.Play with no clip name plays the default clip of the
                                // Animation component on Main. That component must be present
                                // whenever effect 3 arrives.
                                Main.GetComponent<Animation>().Play();
                            }
                            // As in the skill branch, a userid of 0 skips the portrait; the sound
                            // and vibration still happen.
                            if (userid != 0) {
                                for (int i = 0; i < 6; i++) {
                                    // Unlike the skill branch, the portrait sprite is picked by
                                    // the sender's RoleID from its slot, not by the effect number.
                                    if (data.matcRoom.UserInfoList[i].ID == userid) {
                                        if (data.matcRoom.UserInfoList[i].Team == data.MyTeam) {
                                            // Uses the ShowGuanlanImg container instead of
                                            // ShowUserImg but starts the same coroutines as the
                                            // skill card.
                                            Transform img = Main.Find("ShowGuanlanImg");
                                            Transform img2 = Main.Find("ShowGuanlanImg").Find("ShowUserImg_L");
                                            // Turns the left image 180 degrees about the vertical
                                            // axis so it appears mirrored. Nothing in this method
                                            // resets that rotation, and the right image is never
                                            // rotated.
                                            img2.transform.localRotation = Quaternion.Euler(0, 180, 0);
                                            StartCoroutine("ShowUserImage22", img);
                                            StartCoroutine("ShowUserImage2", img2);
                                            if (img2 != null) {
                                                // GuanLanImage is indexed by RoleID − 1, so RoleID 1
                                                // shows [0] and RoleID 35 shows [34]. A RoleID
                                                // outside 1 to 35 keeps the previous sprite.
                                                switch (data.matcRoom.UserInfoList[i].RoleID) {
                                                    case 1:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[0];
                                                        break;
                                                    case 2:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[1];
                                                        break;
                                                    case 3:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[2];
                                                        break;
                                                    case 4:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[3];
                                                        break;
                                                    case 5:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[4];
                                                        break;
                                                    case 6:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[5];
                                                        break;
                                                    case 7:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[6];
                                                        break;
                                                    case 8:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[7];
                                                        break;
                                                    case 9:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[8];
                                                        break;
                                                    case 10:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[9];
                                                        break;
                                                    case 11:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[10];
                                                        break;
                                                    case 12:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[11];
                                                        break;
                                                    case 13:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[12];
                                                        break;
                                                    case 14:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[13];
                                                        break;
                                                    case 15:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[14];
                                                        break;
                                                    case 16:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[15];
                                                        break;
                                                    case 17:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[16];
                                                        break;
                                                    case 18:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[17];
                                                        break;
                                                    case 19:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[18];
                                                        break;
                                                    case 20:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[19];
                                                        break;
                                                    case 21:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[20];
                                                        break;
                                                    case 22:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[21];
                                                        break;
                                                    case 23:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[22];
                                                        break;
                                                    case 24:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[23];
                                                        break;
                                                    case 25:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[24];
                                                        break;
                                                    case 26:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[25];
                                                        break;
                                                    case 27:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[26];
                                                        break;
                                                    case 28:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[27];
                                                        break;
                                                    case 29:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[28];
                                                        break;
                                                    case 30:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[29];
                                                        break;
                                                    case 31:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[30];
                                                        break;
                                                    case 32:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[31];
                                                        break;
                                                    case 33:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[32];
                                                        break;
                                                    case 34:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[33];
                                                        break;
                                                    case 35:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[34];
                                                        break;
                                                }
                                            }

                                        }
                                        else {
                                            // Opponent portrait on the right child, without
                                            // rotation, using the right-side coroutines.
                                            Transform img = Main.Find("ShowGuanlanImg");
                                            Transform img2 = Main.Find("ShowGuanlanImg").Find("ShowUserImg_R");
                                            StartCoroutine("ShowUserImage11", img);
                                            StartCoroutine("ShowUserImage1", img2);
                                            if (img2 != null) {
                                                // Same RoleID − 1 table as the left side, so both
                                                // sides must stay in step when roles are added.
                                                switch (data.matcRoom.UserInfoList[i].RoleID) {
                                                    case 1:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[0];
                                                        break;
                                                    case 2:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[1];
                                                        break;
                                                    case 3:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[2];
                                                        break;
                                                    case 4:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[3];
                                                        break;
                                                    case 5:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[4];
                                                        break;
                                                    case 6:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[5];
                                                        break;
                                                    case 7:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[6];
                                                        break;
                                                    case 8:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[7];
                                                        break;
                                                    case 9:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[8];
                                                        break;
                                                    case 10:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[9];
                                                        break;
                                                    case 11:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[10];
                                                        break;
                                                    case 12:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[11];
                                                        break;
                                                    case 13:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[12];
                                                        break;
                                                    case 14:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[13];
                                                        break;
                                                    case 15:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[14];
                                                        break;
                                                    case 16:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[15];
                                                        break;
                                                    case 17:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[16];
                                                        break;
                                                    case 18:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[17];
                                                        break;
                                                    case 19:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[18];
                                                        break;
                                                    case 20:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[19];
                                                        break;
                                                    case 21:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[20];
                                                        break;
                                                    case 22:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[21];
                                                        break;
                                                    case 23:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[22];
                                                        break;
                                                    case 24:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[23];
                                                        break;
                                                    case 25:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[24];
                                                        break;
                                                    case 26:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[25];
                                                        break;
                                                    case 27:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[26];
                                                        break;
                                                    case 28:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[27];
                                                        break;
                                                    case 29:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[28];
                                                        break;
                                                    case 30:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[29];
                                                        break;
                                                    case 31:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[30];
                                                        break;
                                                    case 32:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[31];
                                                        break;
                                                    case 33:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[32];
                                                        break;
                                                    case 34:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[33];
                                                        break;
                                                    case 35:
                                                        img2.GetComponent<Image>().sprite = GuanLanImage[34];
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Vibration is requested only on Android and iPhone players; other
                            // platforms, including the editor, skip it. It runs for effect 3
                            // whether or not the sender was found in a slot.
                            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
                                Handheld.Vibrate();
                            }
                            break;
                        case 4:
                            // Effects 4 to 13 repeat the same assign-then-play pattern with child
                            // name role − 1; effect 4 uses child "3" with EffectMusic[3].
                            music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                            break;
                        case 5:
                            music.EffectObj.transform.Find("4").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("4").GetComponent<AudioSource>().Play();
                            break;
                        case 6:
                            music.EffectObj.transform.Find("5").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("5").GetComponent<AudioSource>().Play();
                            break;
                        case 7:
                            music.EffectObj.transform.Find("6").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("6").GetComponent<AudioSource>().Play();
                            break;
                        case 8:
                            music.EffectObj.transform.Find("7").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("7").GetComponent<AudioSource>().Play();
                            break;
                        case 9:
                            music.EffectObj.transform.Find("8").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("8").GetComponent<AudioSource>().Play();
                            break;
                        case 10:
                            music.EffectObj.transform.Find("9").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("9").GetComponent<AudioSource>().Play();
                            break;
                        case 11:
                            music.EffectObj.transform.Find("10").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("10").GetComponent<AudioSource>().Play();
                            break;
                        case 12:
                            music.EffectObj.transform.Find("11").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("11").GetComponent<AudioSource>().Play();
                            break;
                        case 13:
                            music.EffectObj.transform.Find("12").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("12").GetComponent<AudioSource>().Play();
                            break;
                        // From here the child name is role − 2; effect 15 uses child "13" with
                        // EffectMusic[14].
                        case 15:
                            music.EffectObj.transform.Find("13").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("13").GetComponent<AudioSource>().Play();
                            break;
                        case 16:
                            music.EffectObj.transform.Find("14").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("14").GetComponent<AudioSource>().Play();
                            break;
                        case 17:
                            music.EffectObj.transform.Find("15").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("15").GetComponent<AudioSource>().Play();
                            break;
                        case 18:
                            music.EffectObj.transform.Find("16").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("16").GetComponent<AudioSource>().Play();
                            break;
                        case 19:
                            // Effect 19 is the highest number handled in this switch; it plays
                            // EffectMusic[18] on child "17".
                            music.EffectObj.transform.Find("17").GetComponent<AudioSource>().clip = music.EffectMusic[role - 1];
                            music.EffectObj.transform.Find("17").GetComponent<AudioSource>().Play();
                            break;
                    }
                }
            }
        }

    }


}
