/*
 * Builds and runs one puzzle round. Awake skins the board from GamePlay.gamePool and creates sizeX
 * by sizeY cubes in a new ObjectManager. It then starts RandomPole, which swaps cubes picked by
 * GetRandomCube and animates the last swaps as they slow down. A board that ends solved is
 * shuffled again. Otherwise WaitCounting waits for the countdown and then enables input, pause,
 * escape and the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Assets.Scripts.ImageLoader;

public class InitGame : MonoBehaviour {
    [SerializeField]
    SpriteRenderer background;
    [SerializeField]
    Image glasses;
    [SerializeField]
    MeshRenderer placeMesh;
    [SerializeField]
    MeshRenderer lidMesh;
    [SerializeField]
    Image panelTime;
    [SerializeField]
    Image panelMoves;
    [SerializeField]
    Image iconTime;
    [SerializeField]
    Image iconMoves;
    [SerializeField]
    Image[] leftFonts;
    [SerializeField]
    Transform place;
    [SerializeField]
    GameObject goInstance;
    [SerializeField]
    CountingAnim countingAnim;
    [SerializeField]
    Animator lidAnimator;

    float timeLidAnimation = 1f;

    /// <summary>
    /// Init and InitCubes must run before GenerateRandom, because the shuffle works on the cubes
    /// that InitCubes registers.
    /// </summary>
    private void Awake() {
        GamePlay.initGame = this;
        Init();
        InitCubes(GamePlay.sizeX, GamePlay.sizeY);
        GenerateRandom();
    }
    void Update() {
    }

    /// <summary>
    /// Does nothing if GamePlay.gamePool is unset. Only the leftFonts image whose index matches
    /// Settings.skin is enabled and given leftUI.
    /// </summary>
    public void Init() {
        if (GamePlay.gamePool != null) {
            background.sprite = GamePlay.gamePool.background;

            glasses.sprite = GamePlay.gamePool.glasses;

            placeMesh.material.mainTexture = GamePlay.gamePool.place.texture;
            lidMesh.material.mainTexture = GamePlay.gamePool.lid.texture;

            panelTime.sprite = panelMoves.sprite = GamePlay.gamePool.panelTimeAndMoves;
            iconTime.sprite = GamePlay.gamePool.iconTime;
            iconMoves.sprite = GamePlay.gamePool.iconMoves;
            for(int i = 0; i < leftFonts.Length; i++) {
                leftFonts[i].sprite = null;
                leftFonts[i].enabled = Settings.skin == (SkinGame)i;
            }
            leftFonts[(int)Settings.skin].sprite = GamePlay.gamePool.leftUI;
        }
    }
    public void InitCubes(int sizeX, int sizeY) {
        GamePlay.objectManager = new ObjectManager(sizeX, sizeY);
        for (int y = 0; y < sizeY; y++) {
            for (int x = 0; x < sizeX; x++) {
                GameObject newCube = Instantiate(goInstance) as GameObject;
                newCube.transform.parent = place;

                // Cell size is scaleFullCubes divided by the count: 0.92 / 3 is about 0.307 on a 3
                // by 3 board.
                float scx = (GameData.scaleFullCubes / sizeX);
                float scy = (GameData.scaleFullCubes / sizeY);

                // The index runs row by row, so on a 3 by 3 board x = 1, y = 2 gives 7.
                var i = x + y * sizeX;

                if (GamePlay.isPhoto) {
                    // Each cube shows a 1/sizeX by 1/sizeY window of the cropped photo. The y
                    // offset is flipped because texture v runs upward, so row 0 reads the top
                    // strip.
                    var texture = Assets.Scripts.UI.ImageData.Texture.Crop(Assets.Scripts.UI.ImageData.Rect);
                    newCube.renderer.material.mainTextureOffset = new Vector2((x * 1f) / GamePlay.sizeX, 1f - (1f / GamePlay.sizeY) - (y * 1f) / GamePlay.sizeY);
                    newCube.renderer.material.mainTextureScale = new Vector2(1f / GamePlay.sizeX, 1f / GamePlay.sizeY);
                    newCube.renderer.material.mainTexture = texture;
                }
                else {
                    // The tile comes from the fixed 5 by 5 atlas by index, whatever the board
                    // size. Index 7 gives row 1, column 2 and offset (0.4, 0.6).
                    var row = i / (int)GameData.sizeCubesY;
                    var column = i - (row * ((int)GameData.sizeCubesX));
                    newCube.renderer.material.mainTextureOffset = new Vector2((column * 1f) / GameData.sizeCubesX, 1f - (1f / GameData.sizeCubesX) - ((row * 1f) / GameData.sizeCubesY));
                    newCube.renderer.material.mainTextureScale = new Vector2(1f / GameData.sizeCubesX, 1f / GameData.sizeCubesY);
                    newCube.renderer.material.mainTexture = GamePlay.gamePool.cubesTexture;
                }

                // Positions are centred on place: on 3 by 3, x is -0.307, 0 or 0.307. Afterwards
                // the scale alone shrinks by offset squared (0.01), which leaves gaps.
                newCube.transform.localPosition = new Vector3(-(sizeX - 1) * scx / 2 + x * scx, (sizeY - 1) * scy / 2 - y * scy, -1);
                scx -= GameData.offset * GameData.offset;
                scy -= GameData.offset * GameData.offset;
                newCube.transform.localScale = new Vector3(scx, scy, 1f);

                // The last index (8 on a 3 by 3 board) becomes the hidden empty cube.
                if (i == sizeX * sizeY - 1) {
                    newCube.GetComponent<MeshRenderer>().enabled = false;
                    GamePlay.emptyCube = newCube.GetComponent<Cube>();
                }

                newCube.GetComponent<Cube>().numberCube = i;
                newCube.name = "Cube " + (i + 1);

                GamePlay.objectManager.AddCube(x, y, newCube.GetComponent<Cube>());
            }
        }
    }
    /// <summary>
    /// The shuffle makes sizeX * sizeY * countTass swaps plus 0 to 9 extra, since the int
    /// Random.Range excludes its top. A 3 by 3 board gets 450 to 459 swaps.
    /// </summary>
    public void GenerateRandom() {
        GamePlay.blockPause = true;
        int value = GamePlay.sizeX * GamePlay.sizeY * GameData.countTass;
        value = Random.Range(value, value + 10);

        StartCoroutine(RandomPole(value));
    }
    public IEnumerator RandomPole(int countSwitch) {
        
        GamePlay.isInput = false;

        if (Settings.isAnimation) {
            lidAnimator.SetTrigger("open");
            yield return new WaitForSeconds(timeLidAnimation);
        }

        GamePlay.currentSpeedSwap = GameData.baseTassSpeed;
        float step = (GamePlay.currentSpeedSwap - GameData.speedSwap) / GameData.countTass;

        for (int i = 0; i < countSwitch; i++) {
            // All swaps except the last countTass happen within one frame. When animation is on,
            // each later swap waits 1 / current speed.
            if (i < countSwitch - GameData.countTass) {
                GamePlay.objectManager.SwapCubes(GamePlay.objectManager.GetRandomCube(), false);
            } else {
                GamePlay.objectManager.SwapCubes(GamePlay.objectManager.GetRandomCube(), Settings.isAnimation);
                if (Settings.isAnimation) {
                    // The speed first falls from 50 by (50 - 9) / 50 = 0.82 per swap. At the last
                    // 5 swaps it resets to 9 and falls by 1.4 each swap, down to 2, for a final
                    // wait of 0.5 s.
                    if (i == countSwitch - GameData.decelerationCount) {
                        GamePlay.currentSpeedSwap = GameData.speedSwap;
                        step = (GamePlay.currentSpeedSwap - GameData.minDecelerationSpeed) / GameData.decelerationCount;
                    }

                    GamePlay.currentSpeedSwap -= step;
                    yield return new WaitForSeconds(1 / GamePlay.currentSpeedSwap);
                }
            }
        }
        GamePlay.currentSpeedSwap = GameData.speedSwap;
        if (Settings.isAnimation) {
            lidAnimator.SetTrigger("close");
            yield return new WaitForSeconds(timeLidAnimation);
        }

        // A shuffle that leaves every cube in place is thrown away and a new one starts.
        if (GamePlay.objectManager.AllCubesPlace()) {
            GenerateRandom();
            yield break;
        }
        StartCoroutine(WaitCounting());
    }
    /// <summary>
    /// Polls endAnimation every timeFixed seconds, then resets it so the next round can wait on it
    /// again.
    /// </summary>
    public IEnumerator WaitCounting() {
        countingAnim.Animate();
        while (!countingAnim.endAnimation) {
            yield return new WaitForSeconds(GameData.timeFixed);
        }
        countingAnim.endAnimation = false;
        GamePlay.isInput = true;
        GamePlay.blockPause = false;
        EscapeManager.blockEscape = false;
        GamePlay.timer.StartTimer();
    }

    /// <summary>
    /// Cube textures are replaced only outside photo mode, so photo cubes keep their crop.
    /// </summary>
    public void AddNewSkin() {
        Init();
        glasses.GetComponent<ImageSizeUI>().ResizeGlasses();
        if (!GamePlay.isPhoto) {
            foreach (var c in GamePlay.objectManager.GetCubes()) {
                c.renderer.material.mainTexture = GamePlay.gamePool.cubesTexture;
            }
        }
    }
    /// <summary>
    /// Drops every skin sprite and texture and disables all leftFonts images; photo cubes keep
    /// their texture.
    /// </summary>
    public void ClearSkin() {
        background.sprite = null;
        glasses.sprite = null;

        placeMesh.material.mainTexture = null;
        lidMesh.material.mainTexture = null;

        panelTime.sprite = panelMoves.sprite = null;
        iconTime.sprite = null;
        iconMoves.sprite = null;

        for (int i = 0; i < leftFonts.Length; i++) {
            leftFonts[i].sprite = null;
            leftFonts[i].enabled = false;
        }

        leftFonts[(int)Settings.skin].sprite = null;
        if (!GamePlay.isPhoto) {
            foreach (var c in GamePlay.objectManager.GetCubes()) {
                c.renderer.material.mainTexture = null;
            }
        }
    }
}
