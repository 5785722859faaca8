// The start: the host's part, what Unity and the scene files do for the game. It loads a level,
// builds the level's objects, gives the player the account the game server would send, runs a
// frame, then reads commands from standard input (tap, call, wait, listen, show; see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GOSRun;
using UnityEngine;

/// <summary>
/// Commands name objects by path or classes by name. call finds members by reflection and converts
/// text arguments to the parameter types, and format turns results back into text in the same
/// notation.
/// </summary>
public class Program
{
    /// <summary>
    /// Marks the result of a void method, so call prints nothing for it while a null result still
    /// prints "null".
    /// </summary>
    private static readonly object VOID = new object();
    /// <summary>
    /// The only accepted arguments; buildScene has a case for each.
    /// </summary>
    private static readonly string[] LEVELS = { "LoginScene", "WorldMapScene", "GameScene" };

    /// <summary>
    /// Kept so that call with the class name EventShopMentLabels reaches these labels, because that
    /// class is not looked up through an Instance property.
    /// </summary>
    private EventShopMentLabels m_labels;

    public static void Main(string[] _args)
    {
        // Exactly one argument must match a name in LEVELS exactly, with case; otherwise only the
        // usage line is printed.
        if (_args.Length != 1 || LEVELS.Contains(_args[0]) == false)
        {
            Console.WriteLine("usage: dotnet run --project example -- " + string.Join("|", LEVELS));
            return;
        }
        new Program().run(_args[0]);
    }

    private void run(string _level)
    {
        // The level is loaded, its objects are built, the account is applied, then one frame is
        // stepped, all before any command is read.
        Scene.Load(_level);
        new GameObject("TextGroup");
        this.buildScene(_level);
        AccountUtility.AppliedAccountData(Program.sampleAccount());
        Scene.Step();

        string line;
        // The loop stops at the end of input, or once Application.IsQuit is set even if lines
        // remain.
        while (Application.IsQuit == false && (line = Console.ReadLine()) != null)
        {
            // Splits at whitespace but keeps a double-quoted run as one word without its quotes.
            // For example, call Notice SetText "a b" gives call, Notice, SetText and a b, and ""
            // gives an empty word.
            string[] words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(match => match.Groups[1].Success ? match.Groups[1].Value : match.Value).ToArray();
            try
            {
                // Blank lines and lines whose first word starts with # are skipped.
                if (words.Length > 0 && words[0].StartsWith("#") == false)
                {
                    this.command(words);
                }
            }
            catch (Exception exception)
            {
                // Any failure, including a missing argument word, prints one error line and the
                // loop goes on. Reflection wraps exceptions thrown inside an invoked member in
                // TargetInvocationException, so the inner message is shown.
                Console.WriteLine("error: " + (exception is TargetInvocationException ? exception.InnerException : exception).Message);
            }
        }
    }

    // What each level's scene file holds; the presets wire what the scene sets by hand.
    private void buildScene(string _level)
    {
        // The notice text and the two labels are built for every level; GUIText_Notice must exist
        // before the WorldMapScene case, which finds it by name.
        Scene.Build<GUITextDelegator>("GUIText_Notice");
        this.m_labels   = new EventShopMentLabels { LeftOrCenterLebel = Scene.Build<SimpleSprite>("Label_LeftOrCenter"), RightLabel = Scene.Build<SimpleSprite>("Label_Right") };

        switch (_level)
        {
            case "LoginScene":
                // The account panel is built under the login manager and gets its tabs from a
                // radio group, as TabPanel does in WorldMapScene.
                Scene.Build<LoginPanelManager>("LoginPanelManager", 2, null,
                    _manager => _manager.Panel_Account = Scene.Build<AccountPanel>("Panel_Account", 2, _manager.transform, Program.shareTabs));
                break;
            case "WorldMapScene":
                Scene.Build<RuneImprovePanel>("RuneImprovePanel");
                Scene.Build<GachaMon>("GachaMon", 3, null, _gacha => _gacha.Image_Rotate_Rune = Scene.Build<RuneImage>("Image_Rotate_Rune", 1, _gacha.transform));
                Scene.Build<VersionInfoPanel>("VersionInfoPanel");
                Scene.Build<UnderConstructionPanel>("UnderConstructionPanel");
                Scene.Build<TutorialMessagePanel>("TutorialMessagePanel");
                Scene.Build<TabPanel>("TabPanel", 2, null, Program.shareTabs);
                // A standalone radio group with three buttons, separate from the one inside
                // TabPanel.
                Scene.Build<UIRadioButtonGroup>("UIRadioButtonGroup", 3, null, Program.radioButtons(3));
                // UIList holds Button_Start, built under the group, and the notice object built at
                // the top of this method.
                Scene.Build<UIGroupController>("UIGroupController", 1, null,
                    _group => _group.UIList = new[] { Scene.Build<BaseUIButton>("Button_Start", 1, _group.transform).gameObject, GameObject.Find("GUIText_Notice") });
                // Sizes the SimpleSprite on the Exclamation's object to 64 by 64; GetComponent
                // expects that sprite to be present.
                Scene.Build<Exclamation>("Exclamation", 1, null, _mark => _mark.GetComponent<SimpleSprite>().SetSize(64f, 64f));
                break;
            case "GameScene":
                Scene.Build<Cave>("Cave", 6);
                Scene.Build<FeverIndicator>("FeverIndicator");
                Scene.Build<CT01_AnimationSpriteSheet>("SpriteSheet", 1, null, _sheet => _sheet.gameObject.AddComponent<Renderer>());
                break;
        }
    }

    // The tabs are the buttons of the panel's radio group.
    private static void shareTabs(TabPanel _panel)
    {
        // The group is built as a child of the panel with two buttons; RadioButtonList then holds
        // the same array as the group, so both see the same buttons.
        _panel.RadioButtonGroup = Scene.Build<UIRadioButtonGroup>("RadioButtonGroup", 2, _panel.transform, Program.radioButtons(2));
        _panel.RadioButtonList  = _panel.RadioButtonGroup.RadioButtonList;
    }

    private static Action<UIRadioButtonGroup> radioButtons(int _count)
    {
        // Returns a setup action to pass to Scene.Build, not built buttons. For example, _count 3
        // makes RadioButtonList0, RadioButtonList1 and RadioButtonList2 under the group, each with
        // a UIRadioBtn that a tap turns on.
        return _group => _group.RadioButtonList = Enumerable.Range(0, _count)
            .Select(i => Scene.Build<BaseUIButton>("RadioButtonList" + i, 1, _group.transform, _button => _button.gameObject.AddComponent<UIRadioBtn>())).ToArray();
    }

    // What the game server sends at login for a registered player.
    private static UserAccountInfo sampleAccount()
    {
        // Eleven rows, levels 0 to 10, for each grade, so 33 rows for C, B and A.
        List<RuneRefineInfo> refineTable    = new List<RuneRefineInfo>();
        foreach (RuneGrade grade in Enum.GetValues(typeof(RuneGrade)))
        {
            for (int level = 0; level <= 10; ++level)
            {
                // The third value falls with level and grade while the fifth and seventh rise. For
                // example, grade A (2) at level 10 gives 0.9 - 0.5 - 0.2 = 0.2, 500 * 11 * 3 =
                // 16500 and 10 * 10 = 100.
                refineTable.Add(new RuneRefineInfo(level, grade, 0.9f - 0.05f * level - 0.1f * (int)grade, 1, 500 * (level + 1) * ((int)grade + 1), 0.05f, 10 * level));
            }
        }

        // A sub-option ID of 0 or less gives an empty list; otherwise the list holds one option
        // with value 2.5 and range 1 to 5.
        AccountRuneInfo rune(long _seq, int _runeID, RuneGrade _grade, int _level, int _subOptionID, CharacterName _wearer) => new AccountRuneInfo { Seq = _seq, RuneID = _runeID,
            Grade = _grade, RefineLevel = _level, CharName = _wearer,
            SubOptionList = _subOptionID > 0 ? new List<OptionValueInfo> { new OptionValueInfo(_subOptionID, 2.5f, 1f, 5f) } : new List<OptionValueInfo>() };

        // The last hourglass recharge is set ten minutes before the current UTC time, so it moves
        // with each run.
        AccountLevelInfo levelInfo  = new AccountLevelInfo { Level = 12, Exp = 3400, Gold = 5000, Diamond = 30, Star = 41, FriendPoint = 31000, AccumulatePlayCount = 57,
            RuneUpgradeMaterialCount = 3, LastHourglassRechargeTime = DateTime.UtcNow.AddMinutes(-10),
            ClothMaterialList = new Dictionary<ClothMaterialType, int> { { ClothMaterialType.Red, 4 }, { ClothMaterialType.Blue, 2 } } };
        // DailyEventInfo and PackageEventInfo are left at their defaults, so both flags are false.
        // Of the five runes, only rune 1 is worn, by Boy.
        return new UserAccountInfo
        {
            GameInfo            = new AccountGameInfo { AccSeq = "100234", Nickname = "Mina", IsCompleteTutorial = true, FriendCount = 8, RuneRefineCount = 2,
                Item1Count = 120, Item2Count = 3, Item3Count = 2, Item4Count = 1, Item5Count = 4, ServerTime = DateTime.UtcNow, LevelInfo = levelInfo },
            SessionInfo         = new AccountSessionInfo { CertificationKey = "c3f1a9" },
            NoticeInfoList      = new List<AccountNoticeInfo>(),
            StageInfoList       = new List<AccountStageInfo> { new AccountStageInfo { Zone = 1, Stage = 1, StarCount = 3 } },
            CharacterInfoList   = new List<AccountCharacterInfo> { new AccountCharacterInfo { Name = CharacterName.Boy, RefineGrade = 2, MaterialCount = 5, ClothID = 1001, IsUsed = true } },
            ClothInfoList       = new List<AccountClothInfo> { new AccountClothInfo { ClothID = 1001 } },
            RuneInfoList        = new List<AccountRuneInfo> { rune(1, 101, RuneGrade.C, 3, 311, CharacterName.Boy), rune(2, 102, RuneGrade.B, 1, 311, CharacterName.Invalid),
                rune(3, 103, RuneGrade.A, 5, 0, CharacterName.Invalid), rune(4, 101, RuneGrade.C, 0, 0, CharacterName.Invalid), rune(5, 103, RuneGrade.A, 10, 311, CharacterName.Invalid) },
            RuneRefineInfoList  = refineTable,
        };
    }

    private void command(string[] _words)
    {
        switch (_words[0])
        {
            case "tap":
                // Sends the message Unity sends for a click; BaseUIButton acts on it only while
                // enabled and visible.
                Program.require(_words[1]).SendMessage("OnMouseUpAsButton");
                break;
            case "call":
                this.call(_words[1], _words[2], _words.Skip(3).ToArray());
                break;
            case "wait":
                // Seconds are read as an invariant-culture number, so 0.5 is read with a dot in
                // any locale.
                Scene.Run(float.Parse(_words[1], CultureInfo.InvariantCulture));
                break;
            case "listen":
                // Only objects with a DispatcherObject component can be listened to. The event
                // type is every remaining word joined by single spaces, and each later dispatch
                // prints the type and the target's name.
                DispatcherObject dispatcher = Program.require(_words[1]).GetComponent<DispatcherObject>() ?? throw new ArgumentException(_words[1] + " dispatches no events");
                dispatcher.AddEventListener(string.Join(" ", _words.Skip(2)),
                    _event => Console.WriteLine("event: " + _event.GetEventType() + ", target: " + Program.format(_event.GetTarget())));
                break;
            case "show":
                Program.show();
                break;
            default:
                // Caught and printed by run like every other failure.
                throw new ArgumentException("unknown command " + _words[0]);
        }
    }

    // A member of the named object or its components, or of the named class or its Instance (a dotted
    // path walks fields and properties); "new" makes one of the class from the arguments.
    private void call(string _name, string _member, string[] _args)
    {
        // An object name takes precedence: the class is looked up only when no object has that
        // name.
        GameObject obj  = Program.find(_name);
        Type type       = obj != null ? null : Program.findType(_name) ?? throw new ArgumentException("no object or class " + _name);
        // new is taken as a constructor only for a class; on an object it is looked up as a member
        // name.
        if (obj == null && _member == "new")
        {
            Console.WriteLine(Program.format(Program.construct(type, _args)));
            return;
        }
        // For a class, the target is this.m_labels for EventShopMentLabels, else the value of the
        // public static Instance property, else null, which leaves only static members reachable.
        object instance = obj ?? (type == typeof(EventShopMentLabels) ? this.m_labels : type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null));
        // For an object, the candidates are the GameObject and then each of its components; the
        // first one with a matching member is used.
        List<object> targets    = obj == null ? new List<object> { instance } : new List<object> { obj }.Concat(Program.components(obj)).ToList();

        string[] names  = _member.Split('.');
        object value    = null;
        // Arguments go only to the last name of a dotted path; earlier names are read without
        // arguments, so a.b reads a and then b on its value. A null target falls back to the
        // class, so statics are still found.
        bool isFound    = targets.Any(target => Program.tryMember(target, target?.GetType() ?? type, names[0], names.Length == 1 ? _args : new string[0], ref value));
        for (int i = 1; isFound && i < names.Length; ++i)
        {
            // A null value along the path ends the walk as not found.
            isFound     = value != null && Program.tryMember(value, value.GetType(), names[i], i == names.Length - 1 ? _args : new string[0], ref value);
        }
        if (isFound == false)
        {
            throw new ArgumentException("no " + _member + " taking those arguments on " + (obj != null ? "object " + _name : "class " + _name + " (and no object of that name)"));
        }
        // Void methods print nothing; every other result, null included, is printed through
        // format.
        if (value != Program.VOID)
        {
            Console.WriteLine(Program.format(value));
        }
    }

    private static bool tryMember(object _target, Type _type, string _name, string[] _args, ref object _result)
    {
        // Static members are always searched, and instance members only when there is a target.
        BindingFlags flags  = BindingFlags.Public | BindingFlags.Static | (_target == null ? 0 : BindingFlags.Instance);
        // Methods are tried before fields and properties. Among overloads, the first in
        // reflection's order whose parameters accept the arguments is invoked, and generic method
        // definitions are skipped.
        foreach (MethodInfo method in _type.GetMethods(flags).Where(method => method.Name == _name && method.IsGenericMethodDefinition == false))
        {
            object[] values = Program.convertAll(method.GetParameters(), _args);
            if (values != null)
            {
                object result   = method.Invoke(method.IsStatic ? null : _target, values);
                _result         = method.ReturnType == typeof(void) ? Program.VOID : result;
                return true;
            }
        }
        FieldInfo field         = _type.GetField(_name, flags);
        PropertyInfo property   = _type.GetProperty(_name, flags);
        // Fields and properties are only read, and only with no arguments; a field is preferred
        // over a property of the same name.
        if (_args.Length > 0 || (field == null && property == null))
        {
            return false;
        }
        _result = field != null ? field.GetValue(_target) : property.GetValue(_target);
        return true;
    }

    // The arguments converted to the parameters (optional ones may be left out), or null.
    private static object[] convertAll(ParameterInfo[] _parameters, string[] _args)
    {
        // Too many arguments, or fewer than the required parameters, rule this overload out; for
        // example (int a, float b = 1f) accepts one or two arguments.
        if (_args.Length > _parameters.Length || _args.Length < _parameters.Count(parameter => parameter.IsOptional == false))
        {
            return null;
        }
        try
        {
            // Omitted optional parameters get Type.Missing, which Invoke replaces with their
            // default values; "3" for that overload gives 3 and Missing.
            return _parameters.Select((parameter, i) => i < _args.Length ? Program.convert(_args[i], parameter.ParameterType) : Type.Missing).ToArray();
        }
        catch (Exception)
        {
            // A failed conversion rules out this overload, so the caller tries the next one.
            return null;
        }
    }

    // Numbers, bool, text (\n a line break), enum names, an object's name for a GameObject or
    // Component, "null", lists split at ',' (lists of lists at ';'), other records from their
    // constructor's arguments split at ':'.
    private static object convert(string _text, Type _type)
    {
        // Only arrays and List<T> count as lists; other generic types fall through to construction
        // as records.
        Type element    = _type.IsArray ? _type.GetElementType() : (_type.IsGenericType && _type.GetGenericTypeDefinition() == typeof(List<>) ? _type.GetGenericArguments()[0] : null);
        // Checked before the string case, so the word null gives null even for a text parameter,
        // and the default value, such as 0 or false, for a value type.
        if (_text == "null")
        {
            return _type.IsValueType ? Activator.CreateInstance(_type) : null;
        }
        if (_type == typeof(string) || _type == typeof(object))
        {
            // A literal backslash-n in the word becomes a line break; object parameters also take
            // the raw text.
            return _text.Replace("\\n", "\n");
        }
        if (_type.IsEnum)
        {
            // Enum names match case-insensitively, and Enum.Parse also accepts numbers.
            return Enum.Parse(_type, _text, true);
        }
        if (_type.IsPrimitive)
        {
            // Primitives use the invariant culture, so 2.5 parses the same in every locale.
            return Convert.ChangeType(_text, _type, CultureInfo.InvariantCulture);
        }
        if (_type == typeof(GameObject) || typeof(Component).IsAssignableFrom(_type))
        {
            GameObject obj  = Program.require(_text);
            // A component parameter gets the first component of that type on the named object;
            // finding none throws, which rules out the overload.
            return _type == typeof(GameObject) ? obj : Program.components(obj).First(_type.IsInstanceOfType);
        }
        if (element != null)
        {
            // The outer level of a list of lists splits at ';' so each inner part can split at
            // ','; for example, int[][] from 1,2;3 gives [[1, 2], [3]].
            string[] parts  = _text.Split(element.IsArray || element.IsGenericType ? ';' : ',');
            Array list      = Array.CreateInstance(element, parts.Length);
            for (int i = 0; i < parts.Length; ++i)
            {
                list.SetValue(Program.convert(parts[i], element), i);
            }
            // A List<T> is made from the filled array through its collection constructor.
            return _type.IsArray ? list : Activator.CreateInstance(_type, list);
        }
        // Any other type is constructed from its colon-separated parts; for example,
        // OptionValueInfo from 311:2.5:1:5.
        return Program.construct(_type, _text.Split(':'));
    }

    private static object construct(Type _type, string[] _args)
    {
        // The first constructor, in reflection's order, whose parameters accept the arguments is
        // invoked.
        foreach (ConstructorInfo constructor in _type.GetConstructors())
        {
            object[] values = Program.convertAll(constructor.GetParameters(), _args);
            if (values != null)
            {
                return constructor.Invoke(values);
            }
        }
        // Reflection lists no parameterless constructor for a struct without one, so with no
        // arguments a struct is made with default fields. Anything else that matches no
        // constructor throws.
        return _args.Length == 0 && _type.IsValueType ? Activator.CreateInstance(_type) : throw new ArgumentException("no " + _type.Name + " from " + _args.Length + " such argument(s)");
    }

    // Each visible text: a GUITextDelegator whose text is shown, a SpriteText on an active object.
    private static void show()
    {
        // Objects are visited in Scene.Objects order, and components in their order on each
        // object.
        foreach (GameObject obj in Scene.Objects)
        {
            foreach (Component component in Program.components(obj))
            {
                // A GUITextDelegator counts when its TextObj is set and active in the hierarchy,
                // and a SpriteText when its own object is. Null or empty texts are skipped.
                string text = component is GUITextDelegator delegator && delegator.TextObj != null && delegator.TextObj.gameObject.activeInHierarchy ? delegator.GetText()
                            : (component is SpriteText sprite && obj.activeInHierarchy ? sprite.Text : null);
                if (string.IsNullOrEmpty(text) == false)
                {
                    // Each line reads parent/name: text, with line breaks escaped by format.
                    Console.WriteLine((obj.transform.parent == null ? string.Empty : obj.transform.parent.gameObject.name + "/") + obj.name + ": " + Program.format(text));
                }
            }
        }
    }

    private static string format(object _value)
    {
        switch (_value)
        {
            case null:
                return "null";
            case string text:
                // The empty string shows as "" so it can be told from nothing, and line breaks are
                // written back as backslash-n, the form convert reads.
                return text == string.Empty ? "\"\"" : text.Replace("\n", "\\n");
            case float:
            case double:
                // Rounds to four places, and adding 0.0 turns negative zero into 0; for example,
                // 0.30000001 shows as 0.3 and -0.0 as 0.
                return (Math.Round(Convert.ToDouble(_value), 4) + 0.0).ToString(CultureInfo.InvariantCulture);
            // Placed before the UnityEngine.Object case, so a component shows its object's name.
            case Component component:
                return component.gameObject.name;
            case UnityEngine.Object obj:
                return obj.name;
            // Strings are matched above, so they never print as lists of characters; other
            // collections print their items recursively.
            case IEnumerable list:
                return "[" + string.Join(", ", list.Cast<object>().Select(Program.format)) + "]";
        }
        // The engine's vectors and colours, and records without their own ToString, show their fields.
        Type type   = _value.GetType();
        // For example, an OptionValueInfo shows as {ID=311, Value=2.5, MinValue=1, MaxValue=5}.
        if (type.IsValueType && type.IsPrimitive == false && type.IsEnum == false
            && (type.Namespace == "UnityEngine" || type.GetMethod("ToString", Type.EmptyTypes).DeclaringType == typeof(ValueType)))
        {
            return "{" + string.Join(", ", type.GetFields().Select(field => field.Name + "=" + Program.format(field.GetValue(_value)))) + "}";
        }
        // Everything else, enums and DateTime included, uses its invariant-culture text.
        return Convert.ToString(_value, CultureInfo.InvariantCulture);
    }

    // The object by name, or by the end of its parent chain ("Parent/Child"), the active ones first.
    private static GameObject find(string _path)
    {
        // The last name must be the object's own and each earlier one its next ancestor upward.
        // For example, TabPanel/RadioButtonGroup matches a RadioButtonGroup whose parent is
        // TabPanel, wherever TabPanel sits.
        string[] names  = _path.Split('/');
        // Because false sorts before true, active objects come first; OrderBy keeps scene order
        // among equals. The result is null when nothing matches.
        return Scene.Objects.Where(obj => Program.isNamed(obj.transform, names, names.Length - 1)).OrderBy(obj => obj.activeInHierarchy == false).FirstOrDefault();
    }

    private static bool isNamed(Transform _transform, string[] _names, int _index)
    {
        // Succeeds once every name is matched, and fails if the parent chain ends first.
        return _index < 0 || (_transform != null && _transform.gameObject.name == _names[_index] && Program.isNamed(_transform.parent, _names, _index - 1));
    }

    private static GameObject require(string _path)
    {
        return Program.find(_path) ?? throw new ArgumentException("no object " + _path);
    }

    private static Type findType(string _name)
    {
        Assembly game   = typeof(AccountUtility).Assembly;
        // Tried in order: the exact full name in the game's assembly, the name under GOSRun, then
        // the name under UnityEngine in the engine's assembly.
        return game.GetType(_name) ?? game.GetType("GOSRun." + _name) ?? typeof(Screen).Assembly.GetType("UnityEngine." + _name);
    }

    private static IEnumerable<Component> components(GameObject _obj)
    {
        return _obj.GetComponents<Component>();
    }
}
