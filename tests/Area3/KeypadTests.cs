/*
 * Builds a keypad object tree and input fields in code, then clicks keys through StandInEngine to
 * check the field's text, the keypad's display and placeholder texts, and the number left in the
 * field's Value. Each test calls Keypad before Field, and steps once after building both and
 * before its first check, so the hidden keypad and the field's starting text are read only after
 * that step.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area3KeypadTests : Area3Test
{
    GameObject pad;
    Text shown, placeholder;

    void Keypad()
    {
        pad = Go("Keyboard");
        var number = At(pad, "Bg/Number");
        for (int i = 0; i < 10; i++) Button(i.ToString(), number.transform);
        var key = At(pad, "Bg/Key");
        foreach (var k in new[] { "-", ".", "Delete", "Sure", "Close" }) Button(k, key.transform);
        shown = Text("ShowDataTxt", At(pad, "Bg/InputField").transform);
        placeholder = Text("Placeholder", At(pad, "Bg/InputField").transform);
        // Added last: on an active object Awake runs inside AddComponent, so every key and text
        // child has to exist before this line.
        pad.AddComponent<KeyboardForDORDALIA>();
    }

    static KeyboardItemForDORDALIA Field(string name, string prompt)
    {
        var btn = Button(name, null);
        Text("Text", btn.transform);
        var item = btn.gameObject.AddComponent<KeyboardItemForDORDALIA>();
        item.InputTiShi = prompt;
        return item;
    }

    static string FieldText(KeyboardItemForDORDALIA f) { return f.transform.Find("Text").GetComponent<Text>().text; }

    void Open(KeyboardItemForDORDALIA f)
    {
        StandInEngine.Click(f.gameObject);
        StandInEngine.Step();
    }

    void Keys(params string[] keys)
    {
        foreach (var k in keys)
        {
            // Digit keys are looked up before the other keys; a name found under neither gives
            // null, and the Click call then throws.
            var t = pad.transform.Find("Bg/Number/" + k) ?? pad.transform.Find("Bg/Key/" + k);
            StandInEngine.Click(t.gameObject);
        }
    }

    [Fact]
    public void A3_16_KeypadTypesANumberIntoTheField()
    {
        Keypad();
        var field = Field("Length", "");
        StandInEngine.Step();
        Assert.False(pad.activeSelf);
        Assert.Equal("请输入", FieldText(field));

        Open(field);
        Assert.True(pad.activeSelf);
        Assert.Equal("|", FieldText(field));
        // The second "-" must not reach the display, which is expected to read "-12.5" with a
        // single minus.
        Keys("-", "1", "-", "2", ".", "5");
        Assert.Equal("-12.5", shown.text);
        Assert.Equal("", placeholder.text);
        Keys("Sure");
        Assert.False(pad.activeSelf);
        Assert.Equal("-12.5", FieldText(field));
        Assert.Equal(-12.5, field.Value);
        Assert.Equal("Enter text...", placeholder.text);

        Open(field);
        // Delete removes the 4, and Value ends at 3 rather than the earlier -12.5 even though the
        // keypad is left with Close instead of Sure.
        Keys("3", "4", "Delete", "Close");
        Assert.False(pad.activeSelf);
        Assert.Equal(3.0, field.Value);
        NoExceptions();
    }

    [Fact]
    public void A3_16_EmptyOrUnparsableInputAndAMissingKeypad()
    {
        Keypad();
        var field = Field("Width", "宽度");
        var plain = Field("Height", "");
        StandInEngine.Step();
        Open(field);
        Keys("Delete", "Sure");
        Assert.Equal("宽度", FieldText(field));
        Assert.Equal(-8888888, field.Value);
        Open(plain);
        // Unlike the repeated minus, the second point stays in the text, and the unparsable "1..2"
        // gives the same -8888888 Value as the empty input above.
        Keys("1", ".", ".", "2", "Sure");
        Assert.Equal("1..2", FieldText(plain));
        Assert.Equal(-8888888, plain.Value);

        KeyboardForDORDALIA.intance = null;
        StandInEngine.Click(plain.gameObject);
        Assert.Equal("1..2", FieldText(plain));
        Assert.Contains(StandInEngine.Logs, l => l.StartsWith("Error") && l.Contains("没有进行初始化"));
    }
}
