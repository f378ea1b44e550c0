/*
 * Tests drive the settings dialog and the forms it opens through the Ui helpers, then check what
 * those forms wrote by reading it back through the database, LoadConfig, Settings and the
 * consuming forms such as SwingCard, Login, AddMember and AddOperatorToPlan. Each test fills
 * fields, clicks handlers by name and answers nested dialogs from one onDialog callback that tells
 * the forms apart with type checks. Steps that must wait for a nested dialog or message box are
 * posted with Later, so they run once the callback has returned. Every test starts from a database
 * rebuilt by TestDb.Reset, and the shared "db" collection keeps these tests from running in
 * parallel with others using it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace CYVADOR.Tests
{
    // 设置: the settings dialog and the forms it opens, checked where the program reads what they write.
    [Collection("db")]
    public class SettingsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the reset below runs before every test and
        /// no test sees rows another one wrote.
        /// </summary>
        public SettingsTests()
        {
            TestDb.Reset();
        }

        /// <summary>
        /// Resolves a type from the program's assembly by its name under the CYVADOR namespace, for
        /// types the tests cannot name directly, such as Work and Utility; Assembly.GetType gives
        /// null for a name it does not find.
        /// </summary>
        static Type Internal(string name)
        {
            return typeof(SettingDlg).Assembly.GetType("CYVADOR." + name);
        }

        // Opens SettingDlg as Form1.btnSetting_Click does and clicks one of its buttons.
        static List<string> Click(MySqlHelper mysql, string handler, Func<Form, bool> onDialog, out SettingDlg dlg)
        {
            // Passing null for the second constructor argument matches most tests; the operator
            // test passes a Login there instead.
            SettingDlg s = new SettingDlg(mysql, null);
            // The dialog goes out through the out parameter before Run, so callers can inspect it,
            // for example through isUpdateData or its list boxes, after its child forms have
            // closed.
            dlg = s;
            return Ui.Run(() => Ui.Click(s, handler), onDialog);
        }

        /// <summary>
        /// Same as the overload above for callers that never look at the settings dialog
        /// afterwards.
        /// </summary>
        static List<string> Click(MySqlHelper mysql, string handler, Func<Form, bool> onDialog)
        {
            SettingDlg s;
            return Click(mysql, handler, onDialog, out s);
        }

        static void Project(string name, string price, string cashprice)
        {
            // Fills the columns the add-project form does not let a test vary: one clock of '60'
            // minutes, cut type 固定, no discount, cut and cash cut of 10, and zero bells; only the
            // name, card price and cash price come from the arguments, bound as @p0 to @p2 in that
            // order.
            TestDb.Exec("insert into project (name, clock, minutes, cuttype, discount, price, cut, bell, cashprice, cashcut, cashbell) "
                + "values (@p0, 1, '60', '固定', '否', @p1, 10, 0, @p2, 10, 0)", name, price, cashprice);
        }

        static SwingCard Swing(MySqlHelper mysql, bool cash)
        {
            // Builds the checkout form from freshly loaded member, project, operator and
            // member-type tables, so it sees rows written earlier in the same test; cash chooses
            // the cash sale, which the tests show taking the cash prices (15 instead of 20 for the
            // operator price).
            return new SwingCard(mysql, LoadConfig.LoadMember(mysql), LoadConfig.LoadProject(mysql), LoadConfig.LoadOperator(mysql, false),
                LoadConfig.LoadMemberType(mysql), cash);
        }

        // Steps that open another dialog or a message box run after onDialog returns, from the dialog's own message loop.
        static bool Later(Form f, Action a)
        {
            // BeginInvoke only queues the action on the form's thread and returns at once, so the
            // callback can return true before the queued clicks open any further dialog.
            f.BeginInvoke(a);
            return true;
        }

        static List<string> Items(object form, string control)
        {
            // The control is read by field name, so a renamed field breaks the test here rather
            // than in an assertion.
            object c = Ui.Field<object>(form, control);
            List<string> items = new List<string>();
            // Anything that is not a ComboBox is cast to ListBox, so a field of another control
            // type throws InvalidCastException, and a missing field ends in a
            // NullReferenceException.
            foreach (object o in c is ComboBox ? (System.Collections.IList)((ComboBox)c).Items : ((ListBox)c).Items)
            {
                items.Add(o.ToString());
            }
            return items;
        }

        // 添加项目 writes a project row that 刷卡 offers and prices; 修改 and 删除 change and remove it.
        [Fact]
        public void AddModifyDeleteProjectReachSwingCard()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                SettingDlg s;
                // A single callback answers the add-project form; leaving the cut type alone shows
                // the default, which the row below records as 固定.
                List<string> boxes = Click(mysql, "btnAddProject_Click", f =>
                {
                    Ui.Set(f, "tbName", "足疗");
                    Ui.Set(f, "tbClock", "1");
                    Ui.Set(f, "tbMinutes", "60");
                    Ui.Set(f, "tbPrice", "88");
                    Ui.Set(f, "tbCut", "20");
                    Ui.Set(f, "tbCashPrice", "98");
                    Ui.Set(f, "tbCashCut", "25");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                }, out s);
                // No collected texts means the form accepted the input without showing a message.
                Assert.Empty(boxes);
                DataRow row = TestDb.Query("select * from project").Rows[0];
                Assert.Equal("足疗", row["name"]);
                Assert.Equal("固定", row["cuttype"]);
                Assert.Equal("98", row["cashprice"]);
                // The cut is read through Convert.ToSingle, so the check holds whether the column
                // comes back as text or a number.
                Assert.Equal(20f, Convert.ToSingle(row["cut"]));

                SwingCard sc = Swing(mysql, false);
                Assert.Contains("足疗", Items(sc, "cbItem"));

                // Modify and delete act on the selected list entry, so the index is set first; the
                // new project is the only entry, at index 0.
                Ui.Field<ListBox>(s, "lbProject").SelectedIndex = 0;
                Ui.Run(() => Ui.Click(s, "btnModifyProject_Click"), f =>
                {
                    Ui.Set(f, "tbPrice", "99");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                // Price changes to 99 while the count stays at one, so modifying updates the
                // existing row rather than adding a second one.
                Assert.Equal("99", TestDb.Scalar("select price from project"));
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from project")));

                Ui.Field<ListBox>(s, "lbProject").SelectedIndex = 0;
                // Answering No to the confirmation leaves the row, as the count below shows; the
                // next run uses the default answer and deletes it.
                Ui.Run(() => Ui.Click(s, "btnDelProject_Click"), null, DialogResult.No);
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from project")));
                Ui.Run(() => Ui.Click(s, "btnDelProject_Click"));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from project")));
                // Deleting also refreshes the dialog's project list, which is empty afterwards.
                Assert.Empty(Ui.Field<ListBox>(s, "lbProject").Items);
            }
        }

        // A project's per-payment cash prices from SetPaymentPrice are what a cash sale charges for that payment type.
        [Fact]
        public void PaymentPriceIsChargedForThatPaymentType()
        {
            // Payment is switched on and three payment types are configured before the dialog
            // opens, so SetPaymentPrice has these types to offer.
            TestDb.Config("Payment", "是");
            TestDb.Config("PaymentType", "现金,微信,支付宝");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Click(mysql, "btnAddProject_Click", f =>
                {
                    // The same callback serves both forms: SetPaymentPrice opens from inside the
                    // add-project form, so the type check picks which one is being answered.
                    if (f is SetPaymentPrice)
                    {
                        Ui.Set(f, "cbPayment", "微信");
                        Ui.Set(f, "tbPrice", "80");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Set(f, "cbPayment", "支付宝");
                        Ui.Set(f, "tbPrice", "85");
                        Ui.Click(f, "btnAdd_Click");
                        // A second add while 支付宝 is still selected replaces its 85 with 90 instead
                        // of adding another entry, which is why the stored string below has 支付宝
                        // only once.
                        Ui.Set(f, "tbPrice", "90");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Click(f, "btnOK_Click");
                        return true;
                    }
                    Ui.Set(f, "tbName", "足疗");
                    Ui.Set(f, "tbClock", "1");
                    Ui.Set(f, "tbPrice", "88");
                    Ui.Set(f, "tbCut", "20");
                    Ui.Set(f, "tbCashPrice", "100");
                    Ui.Set(f, "tbCashCut", "20");
                    // The price-per-payment dialog must open from the add-project form's own loop,
                    // so the click on btnPaymentPrice and then OK are queued; OK runs only after
                    // SetPaymentPrice has closed.
                    return Later(f, () =>
                    {
                        Ui.Click(f, "btnPaymentPrice_Click");
                        Ui.Click(f, "btnOK_Click");
                    });
                });
                // The stored string starts with the plain cash price from tbCashPrice (100), then
                // lists payment and price pairs: 微信 80 and 支付宝 90.
                Assert.Equal("100,微信,80,支付宝,90", TestDb.Scalar("select cashprice from project"));

                SwingCard sc = Swing(mysql, true);
                DataRow row = LoadConfig.LoadProject(mysql).Rows[0];
                Ui.Set(sc, "cbPayment", "支付宝");
                // With 支付宝 selected the sale takes that payment's own price, 90; 现金 has no entry
                // of its own in the string, so the sale falls back to the leading 100.
                Assert.Equal("90", Ui.Call(sc, "getCashPrice", row));
                Ui.Set(sc, "cbPayment", "现金");
                Assert.Equal("100", Ui.Call(sc, "getCashPrice", row));
            }
        }

        // 添加用户 writes a pass row; that user logs in with exactly the permissions ticked in SetEnable.
        [Fact]
        public void NewUserLogsInWithPermissionsSet()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                List<string> boxes = Click(mysql, "btnAddUser_Click", f =>
                {
                    if (f is SetEnable)
                    {
                        // Only 刷卡 and 恢复 boxes are ticked here: cbSwingCard and cbRecharge; every
                        // other permission stays off.
                        Ui.Set(f, "cbSwingCard", "true");
                        Ui.Set(f, "cbRecharge", "true");
                        Ui.Click(f, "btnOK_Click");
                        return true;
                    }
                    Ui.Set(f, "tbName", "前台");
                    Ui.Set(f, "tbNewPD", "1234");
                    Ui.Set(f, "tbNewPDRepeat", "1234");
                    // OK is queued behind the click that opens SetEnable, so the permissions are
                    // chosen before the user row is saved.
                    return Later(f, () =>
                    {
                        Ui.Click(f, "btnSetEnable_Click");
                        Ui.Click(f, "btnOK_Click");
                    });
                });
                Assert.Empty(boxes);
                // The enable column lists the ticked permissions, each followed by a semicolon,
                // with 充值 before 刷卡 even though the boxes were ticked in the other order.
                Assert.Equal("充值;刷卡;", TestDb.Scalar("select enable from pass where name = '前台'"));

                Login lg = new Login(mysql);
                // Init runs before the fields are set, so the name chosen in cbName is one that
                // Init has loaded.
                lg.Init();
                Ui.Set(lg, "cbName", "前台");
                Ui.Set(lg, "tbPD", "1234");
                Assert.Empty(Ui.Run(() => Ui.Click(lg, "btnOK_Click")));
                Assert.Equal(DialogResult.OK, lg.DialogResult);
                // The logged-in user has 刷卡 from the ticked box and lacks 设置, which was never
                // ticked.
                Assert.True(lg.Enable("刷卡"));
                Assert.False(lg.Enable("设置"));
            }
        }

        // 修改用户 keeps the name check against the other users and updates the row; 删除用户 removes it.
        [Fact]
        public void ModifyUserRefusesAnotherUsersNameAndDeleteRemovesIt()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                SettingDlg s = new SettingDlg(mysql, null);
                ListBox lb = Ui.Field<ListBox>(s, "lbUser");
                // Index 1 is the second user in the list; after the delete below the list holds a
                // single entry, so the reset database starts with two users.
                lb.SelectedIndex = 1;
                List<string> boxes = Ui.Run(() => Ui.Click(s, "btnModifyUser_Click"), f =>
                {
                    Ui.Set(f, "tbName", "总经理");
                    // The first OK tries the name 总经理, which another user already has, and is
                    // refused with a message; the queued steps then pick a free name and a new
                    // password and press OK again.
                    return Later(f, () =>
                    {
                        Ui.Click(f, "btnOK_Click");
                        Ui.Set(f, "tbName", "店长");
                        Ui.Set(f, "tbNewPD", "5678");
                        Ui.Set(f, "tbNewPDRepeat", "5678");
                        Ui.Click(f, "btnOK_Click");
                    });
                });
                // Exactly one message was shown, and it names the clashing user, so the refused
                // save produced the only message.
                Assert.Single(boxes);
                Assert.Contains("总经理", boxes[0]);
                Assert.Equal("5678", TestDb.Scalar("select pd from pass where name = '店长'"));
                // The user named 总经理 keeps its password, so the refused save changed nothing on
                // the other user's row.
                Assert.Equal("cyvador", LoadConfig.getCurrentPD(mysql, "总经理"));

                lb.SelectedIndex = 1;
                // The delete runs with the default answer to any prompt and removes the 店长 row;
                // the list drops to one entry.
                Ui.Run(() => Ui.Click(s, "btnDelUser_Click"));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from pass where name = '店长'")));
                Assert.Single(lb.Items);
            }
        }

        // 技师设置 adds an operator (with special cuts and prices) that the plan queue offers.
        [Fact]
        public void NewOperatorIsOfferedToThePlanQueue()
        {
            Project("足疗", "88", "98");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Login lg = new Login(mysql);
                // A Login is passed to the settings dialog here, where the other tests pass null.
                List<string> boxes = Ui.Run(() => Ui.Click(new SettingDlg(mysql, lg), "btnOperator_Click"), f =>
                {
                    // ListOperator is the list form; its add click opens the operator form, and
                    // closing the list afterwards lets the settings dialog's run finish.
                    if (f is ListOperator)
                    {
                        return Later(f, () =>
                        {
                            Ui.Click(f, "btnAddOperator_Click");
                            f.Close();
                        });
                    }
                    if (f is SetProjectCutEach)
                    {
                        Ui.Set(f, "cbProject", "足疗");
                        Ui.Set(f, "tbCut", "30");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Click(f, "btnOK_Click");
                        return true;
                    }
                    if (f is SetProjectOperatorPrice)
                    {
                        Ui.Set(f, "cbProject", "足疗");
                        Ui.Set(f, "tbPrice", "20");
                        Ui.Set(f, "tbCashPrice", "15");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Click(f, "btnOK_Click");
                        return true;
                    }
                    if (f is SetLadderCut)
                    {
                        // Tiers are added out of order, 20 clocks first and 0 clocks second; the
                        // stored string below has them in clock order, 0 then 20.
                        Ui.Set(f, "tbClock", "20");
                        Ui.Set(f, "tbCut", "35");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Set(f, "tbClock", "0");
                        Ui.Set(f, "tbCut", "30");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Click(f, "btnOK_Click");
                        return true;
                    }
                    Ui.Set(f, "tbName", "小王");
                    Ui.Set(f, "tbTel", "13800138000");
                    // The three sub-dialogs open one after another from the operator form's loop,
                    // each answered by its branch above, and OK saves the operator only after all
                    // three have closed.
                    return Later(f, () =>
                    {
                        Ui.Click(f, "btnSetProjectEach_Click");
                        Ui.Click(f, "btnSetProjectPrice_Click");
                        Ui.Click(f, "btnLadderCut_Click");
                        Ui.Click(f, "btnOK_Click");
                    });
                });
                // No collected text may start with 未处理; other messages are allowed here.
                Assert.DoesNotContain(boxes, b => b.StartsWith("未处理"));
                DataRow row = TestDb.Query("select * from operator").Rows[0];
                Assert.Equal("小王", row["name"]);
                // The special cut is stored as a leading 0 followed by project and cut pairs, each
                // pair ending with a comma.
                Assert.Equal("0,足疗,30,", row["cutrate"]);
                // The operator's project price is the project name, then the card price and cash
                // price separated by a semicolon.
                Assert.Equal("足疗,20;15", row["price"]);
                // The ladder string starts with 统一计算 and lists clock and cut pairs in rising clock
                // order: 0 clocks at 30, then 20 clocks at 35.
                Assert.Equal("统一计算,0,30,20,35", row["laddercut"]);

                // The plan-queue form reads operators on its own, and the new operator appears
                // among its choices.
                Assert.Contains("小王", Items(new AddOperatorToPlan(mysql), "cbOperator"));
            }
        }

        // The written operator strings are read back by 刷卡 (special cut, card/cash surcharge) and by 对钟 (ladder).
        [Fact]
        public void OperatorStringsAreParsedWhereTheyAreUsed()
        {
            Project("足疗", "100", "100");
            // The row carries exactly the strings the previous test saw the operator form write,
            // so this test checks the reading side without opening any dialogs.
            TestDb.Exec("insert into operator (name, tel, cutrate, location, laddercut, price) values ('小王', '13800138000', '0,足疗,30,', '', '统一计算,0,30,20,35', '足疗,20;15')");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                SwingCard card = Swing(mysql, false);
                Ui.Set(card, "cbItem", "足疗");
                Ui.Set(card, "cbOperator", "小王");
                // A card sale takes the part before the semicolon in '足疗,20;15', so 20; the cash
                // sale below takes the part after it, 15.
                Assert.Equal("20", Ui.Call(card, "getOperatorPrice"));
                // The cut comes from the special-cut entry for 足疗, 30, not from the project's own
                // cut of 10 set by the Project helper.
                Assert.Equal("30", Ui.Call(card, "getCut"));
                SwingCard cash = Swing(mysql, true);
                Ui.Set(cash, "cbItem", "足疗");
                Ui.Set(cash, "cbOperator", "小王");
                Assert.Equal("15", Ui.Call(cash, "getOperatorPrice"));
            }
            object work = Activator.CreateInstance(Internal("Work"), "小王", "统一计算,0,30,20,35");
            // With 25 clocks, the 20-clock tier applies, and every clock takes its cut of 35: 25 ×
            // 35 = 875, so the result starts with that total.
            Assert.StartsWith("共25个钟，提成875元", (string)Ui.Call(work, "CalcLadderCut", 25f, ""));
        }

        // 会员类型设置 adds a type with its own project price; 办卡 lists it and 刷卡 charges that price.
        [Fact]
        public void NewMemberTypeIsOfferedByAddMemberAndPricedBySwingCard()
        {
            Project("足疗", "88", "98");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                SettingDlg s;
                List<string> boxes = Click(mysql, "btnMemberType_Click", f =>
                {
                    // SetMemberType lists the types; its add click opens the new-type form, and
                    // closing the list lets the settings run end.
                    if (f is SetMemberType)
                    {
                        return Later(f, () =>
                        {
                            Ui.Click(f, "btnAdd_Click");
                            f.Close();
                        });
                    }
                    if (f is SetProjectPrice)
                    {
                        Ui.Set(f, "cbProject", "足疗");
                        Ui.Set(f, "tbPrice", "60");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Click(f, "btnOK_Click");
                        return true;
                    }
                    Ui.Set(f, "tbName", "金卡");
                    Ui.Set(f, "tbMin", "1000");
                    // The project-price dialog has to close before OK saves the type, so both
                    // clicks are queued in that order.
                    return Later(f, () =>
                    {
                        Ui.Click(f, "btnSetProjectPrice_Click");
                        Ui.Click(f, "btnOK_Click");
                    });
                }, out s);
                Assert.DoesNotContain(boxes, b => b.StartsWith("未处理"));
                // isUpdateData reports that the dialog changed data its owner should reload; the
                // test only checks that it is true after adding a type.
                Assert.True(s.isUpdateData());
                // The type's prices are stored as project and price pairs, each ending with a
                // comma.
                Assert.Equal("足疗,60,", TestDb.Scalar("select price from membertype where name = '金卡'"));

                Assert.Contains("金卡", Items(new AddMember(mysql), "cbType"));
                // The static lookup returns the member-type price, 60, not the project's card
                // price of 88 from the Project helper.
                Assert.Equal("60", SwingCard.getProjectPrice(LoadConfig.LoadMemberType(mysql), "金卡", "足疗"));
            }
        }

        // Picking a branch in 分店设置 makes it this machine's Location, which the member list and records use.
        [Fact]
        public void SelectedBranchBecomesThisMachinesLocation()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                SettingDlg s;
                List<string> boxes = Click(mysql, "btnAddress_Click", f =>
                {
                    if (f is AddressList)
                    {
                        // The branch is added, then selected as the first list entry; the
                        // selection is what sets this machine's Location.
                        return Later(f, () =>
                        {
                            Ui.Click(f, "btnAdd_Click");
                            Ui.Field<ListBox>(f, "lbAddress").SelectedIndex = 0;
                            Ui.Click(f, "btnSelect_Click");
                        });
                    }
                    if (f is SetRoom)
                    {
                        // Room name A with count 2 is stored as "A,2" in the branch's room column,
                        // as asserted below.
                        Ui.Set(f, "tbName", "A");
                        Ui.Set(f, "tbNum", "2");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Click(f, "btnClose_Click");
                        return true;
                    }
                    Ui.Set(f, "tbName", "东门店");
                    Ui.Set(f, "tbTel", "0571-1234567");
                    Ui.Set(f, "tbAddress", "东门路1号");
                    // The room dialog and then OK run from the branch form's loop, so rooms are
                    // saved together with the branch.
                    return Later(f, () =>
                    {
                        Ui.Click(f, "btnRoom_Click");
                        Ui.Click(f, "btnOK_Click");
                    });
                }, out s);
                Assert.DoesNotContain(boxes, b => b.StartsWith("未处理"));
                Assert.Equal("A,2", TestDb.Scalar("select room from location where name = '东门店'"));
                // Location and Tel are read from the in-memory settings right after the dialog
                // closes.
                Assert.Equal("东门店", Settings.getSettingString("Location"));
                Assert.Equal("0571-1234567", Settings.getSettingString("Tel"));
                Assert.True(s.isUpdateData());
                // Reloading the file shows the address was written to cyvador.setting and is not
                // held in memory only.
                Settings.Init("cyvador.setting");
                Assert.Equal("东门路1号", Settings.getSettingString("Address"));
            }
        }

        // 充值赠送规则 adds a bonus rule that 充值 and 办卡 load.
        [Fact]
        public void RechargeRuleIsLoadedForRecharge()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                List<string> boxes = Click(mysql, "btnRechargeRule_Click", f =>
                {
                    // The list form's add click opens the rule form, which the branch below fills;
                    // closing the list lets the run finish.
                    if (f is ListRechargeRule)
                    {
                        return Later(f, () =>
                        {
                            Ui.Click(f, "btnAddRule_Click");
                            f.Close();
                        });
                    }
                    Ui.Set(f, "tbRecharge", "1000");
                    Ui.Set(f, "tbLarges", "200");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                Assert.DoesNotContain(boxes, b => b.StartsWith("未处理"));
                DataRow row = LoadConfig.LoadLargessRule(mysql).Rows[0];
                // The rule keeps recharge 1000 and largess 200 as numbers, read through
                // Convert.ToInt32.
                Assert.Equal(1000, Convert.ToInt32(row["recharge"]));
                Assert.Equal(200, Convert.ToInt32(row["largess"]));
            }
        }

        // 功能设置 → 设置支付方式 stores the list 办卡/充值/刷卡 offer; the dialog marks the list for reload.
        [Fact]
        public void FunctionSettingsPaymentTypesAndReminder()
        {
            // Payment has to be switched on for the payment-type button in SetFunction to lead
            // somewhere.
            TestDb.Config("Payment", "是");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                SettingDlg s;
                List<string> boxes = Click(mysql, "btnFunction_Click", f =>
                {
                    if (f is SetFunction)
                    {
                        return Later(f, () =>
                        {
                            // Three steps are queued in order: the payment-type dialog, the
                            // reminder dialog (answered by the last branch), then OK on
                            // SetFunction.
                            Ui.Click(f, "btnSetPayment_Click");
                            Ui.Click(f, "btnAutoReminder_Click");
                            Ui.Click(f, "btnOK_Click");
                        });
                    }
                    if (f is SetPayment)
                    {
                        // The first entry of the starting list is removed and 会员卡 added at the
                        // end, giving the order checked below.
                        Ui.Field<ListBox>(f, "lbPayment").SelectedIndex = 0;
                        Ui.Click(f, "btnDel_Click");
                        Ui.Set(f, "tbPayment", "会员卡");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Click(f, "btnOK_Click");
                        return true;
                    }
                    Ui.Set(f, "tbBalance", "50");
                    // The reminder text is stored as typed, with the #余额# marker kept unchanged.
                    Ui.Set(f, "tbComment", "余额不足#余额#元");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                }, out s);
                Assert.DoesNotContain(boxes, b => b.StartsWith("未处理"));
                Assert.True(s.isUpdateData());
                Assert.Equal("微信,支付宝,会员卡", TestDb.Scalar("select content from config where name = 'PaymentType'"));
                Assert.Equal("50", LoadConfig.GetConfig(mysql, "AutoReminderBalance", true));
                Assert.Equal("余额不足#余额#元", LoadConfig.GetConfig(mysql, "AutoReminderComment"));
                // A cash checkout offers exactly the stored payment types in the same order.
                Assert.Equal(new List<string> { "微信", "支付宝", "会员卡" }, Items(Swing(mysql, true), "cbPayment"));
            }
        }

        // 清理历史记录 deletes only the chosen kinds of record before the chosen date.
        [Fact]
        public void ClearDBDeletesOnlyChosenRecordsBeforeTheDate()
        {
            // History has one old row and one current row; the cut-off date is yesterday, so only
            // the old one lies before it.
            TestDb.Exec("insert into history (memID, time) values ('1', '2020-01-01'), ('1', now())");
            // The record table also has an old row, but its box is not ticked, so it must survive
            // the clean-up.
            TestDb.Exec("insert into record (memID, time) values ('1', '2020-01-01')");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                ClearDB dlg = new ClearDB(mysql);
                Ui.Set(dlg, "dtpTime", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
                Ui.Set(dlg, "cbHistory", "true");
                // Answering No to the confirmation deletes nothing, so both history rows are still
                // there.
                List<string> boxes = Ui.Run(() => Ui.Click(dlg, "btnOK_Click"), null, DialogResult.No);
                Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from history")));
                boxes = Ui.Run(() => Ui.Click(dlg, "btnOK_Click"));
                // The completion message counts the one deleted row.
                Assert.Contains("清理完成，共删除1条记录。", boxes);
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from history")));
                // The untouched record row shows that only the ticked kind of record is cleared.
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from record")));
            }
        }

        // 促销工具 → 多钟打折: a rule and the switch that 刷卡 applies to the total.
        [Fact]
        public void MultiClockDiscountIsTakenOffTheTotal()
        {
            Project("足疗", "100", "100");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                List<string> boxes = Click(mysql, "btnSalesTools_Click", f =>
                {
                    if (f is SalesTools)
                    {
                        return Later(f, () =>
                        {
                            // SalesTools opens the multi-clock discount form, answered by the last
                            // branch; closing SalesTools afterwards ends the run.
                            Ui.Click(f, "btnMultiClockDiscount_Click");
                            f.Close();
                        });
                    }
                    // The rule form saves with btnAdd and is closed directly, not through an OK
                    // button.
                    Ui.Set(f, "cbEnable", "true");
                    Ui.Set(f, "cbProject", "足疗");
                    Ui.Set(f, "tbClock", "2");
                    Ui.Set(f, "tbDiscount", "30");
                    Ui.Click(f, "btnAdd_Click");
                    f.Close();
                    return true;
                });
                Assert.DoesNotContain(boxes, b => b.StartsWith("未处理"));
                DataRow row = LoadConfig.LoadMultiClockDiscount(mysql).Rows[0];
                // No member type was chosen, so the rule is stored with an empty member type.
                Assert.Equal("", row["membertype"]);
                Assert.True(LoadConfig.GetConfigBool(mysql, "EnableMultiClockDiscount", true));

                SwingCard sc = Swing(mysql, true);
                // Two clocks meet the rule's threshold of 2, so 30 is taken off the 200 total,
                // giving 170; one clock is below it and the 100 total stays as it is.
                Assert.Equal("170", Ui.Call(sc, "doMCD", "2", "200", "足疗", "普通会员"));
                Assert.Equal("100", Ui.Call(sc, "doMCD", "1", "100", "足疗", "普通会员"));
            }
        }

        // 促销工具 → 新会员促销: the settings 刷卡 applies to a member within the days given.
        [Fact]
        public void NewMemberSalesIsAppliedToNewMembers()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                SalesTools tools = new SalesTools(mysql);
                List<string> boxes = Ui.Run(() => Ui.Click(tools, "btnNewMember_Click"), f =>
                {
                    Ui.Set(f, "cbEnable", "true");
                    Ui.Set(f, "tbDays", "30");
                    Ui.Set(f, "cbSub", "true");
                    // A deduction of 10 and a discount of 90 are both switched on, and both take
                    // effect in the check below.
                    Ui.Set(f, "tbSub", "10");
                    Ui.Set(f, "cbDiscount", "true");
                    Ui.Set(f, "tbDiscount", "90");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                Assert.Empty(boxes);
                Assert.True(LoadConfig.GetConfigBool(mysql, "EnableNewMemberSales"));
                // No member type was picked, so the stored choice is 所有会员类型.
                Assert.Equal("所有会员类型", LoadConfig.GetConfig(mysql, "NMSMemberType"));

                SwingCard sc = Swing(mysql, false);
                Ui.SetField(sc, "strInfoTime", DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss"));
                // A member who joined 3 days ago is inside the 30 days: 100 minus 10 is 90, and 90
                // at 90 percent is 81. At 40 days the member is outside the window and pays the
                // full 100.
                Assert.Equal("81", Ui.Call(sc, "doNMS", "100"));
                Ui.SetField(sc, "strInfoTime", DateTime.Now.AddDays(-40).ToString("yyyy-MM-dd HH:mm:ss"));
                Assert.Equal("100", Ui.Call(sc, "doNMS", "100"));
            }
        }

        // 促销工具 → 老会员促销 and 推荐制度: the referral settings 办卡/充值 read, and the project referral cut 刷卡 reads.
        [Fact]
        public void ReferralSettingsAreStoredAsTheCheckoutsReadThem()
        {
            Project("足疗", "100", "100");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                SalesTools tools = new SalesTools(mysql);
                List<string> boxes = Ui.Run(() => Ui.Click(tools, "btnOldMember_Click"), f =>
                {
                    Ui.Set(f, "cbRefereeBalance", "true");
                    // A non-number is entered first; the queued steps press OK, then correct it to
                    // 50 and press OK again, and the stored value below is the 50.
                    Ui.Set(f, "tbRefereeBalance", "abc");
                    return Later(f, () =>
                    {
                        Ui.Click(f, "btnOK_Click");
                        Ui.Set(f, "tbRefereeBalance", "50");
                        Ui.Click(f, "btnOK_Click");
                    });
                });
                boxes.AddRange(Ui.Run(() => Ui.Click(tools, "btnReferee_Click"), f =>
                {
                    if (f is SetProjectRefereeCut)
                    {
                        Ui.Set(f, "cbProject", "足疗");
                        Ui.Set(f, "tbCut", "5");
                        Ui.Click(f, "btnAdd_Click");
                        Ui.Click(f, "btnOK_Click");
                        return true;
                    }
                    // The operator recharge and project referral switches are ticked; the project
                    // cut itself comes from the SetProjectRefereeCut dialog opened next.
                    Ui.Set(f, "cbOperatorRecharge", "true");
                    Ui.Set(f, "tbOperatorRecharge", "10");
                    Ui.Set(f, "cbOperatorProject", "true");
                    return Later(f, () =>
                    {
                        Ui.Click(f, "btnProjectCut_Click");
                        Ui.Click(f, "btnOK_Click");
                    });
                }));
                Assert.DoesNotContain(boxes, b => b.StartsWith("未处理"));
                Assert.Equal("50", LoadConfig.GetConfig(mysql, "RefereeBalance"));
                Assert.True(LoadConfig.GetConfigBool(mysql, "EnableRefereeBalance"));
                Assert.Equal("10", LoadConfig.GetConfig(mysql, "OperatorRecharge"));
                // The project referral cut is stored as project and cut pairs, each ending with a
                // comma, the same layout as the member-type prices.
                Assert.Equal("足疗,5,", LoadConfig.GetConfig(mysql, "OperatorProject"));

                Assert.True(LoadConfig.GetConfigBool(mysql, "EnableOperatorRecharge"));
                // The checkout reads the referral cut for its project, 5, from that stored string.
                Assert.Equal("5", Ui.Call(Swing(mysql, false), "getProjectRefereeCut"));
            }
        }

        // 数据库设置 stores the new account in cyvador.setting and says a restart is needed.
        [Fact]
        public void DBSettingIsSavedForTheNextStart()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                List<string> boxes = Click(mysql, "btnDBSetting_Click", f =>
                {
                    Ui.Set(f, "tbDBUser", "shop2");
                    Ui.Set(f, "tbDBPassword", "pw2");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                // Saving shows this message, since the new account only takes effect when the
                // program starts again.
                Assert.Contains("数据库设置已保存，请重启软件连接新的数据库。", boxes);
                Settings.Init("cyvador.setting");
                Assert.Equal("shop2", Settings.getSettingString("DBUser"));
                // The stored password is not the plain text; decoding it with Utility.DecodeBase64
                // gives back pw2.
                Assert.Equal("pw2", Ui.Call(Internal("Utility"), "DecodeBase64", Settings.getSettingString("DBPassword")));
            }
        }

        // 关于 shows the database version it is given; 上钟计时 starts a timer for an operator in table timing.
        [Fact]
        public void AboutShowsDBVerAndTimingStartsATimer()
        {
            // An operator row is inserted so the timing form has someone to pick.
            TestDb.Exec("insert into operator (name, tel, cutrate, location) values ('小王', '13800138000', '0', '')");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                string strAbout = null;
                Click(mysql, "btnAbout_Click", f =>
                {
                    // The text is copied before the form closes, so it can be checked after the
                    // run has ended.
                    strAbout = Ui.Field<TextBox>(f, "tbAbout").Text;
                    f.Close();
                    return true;
                });
                // The about text carries the DBVer value from config after its label.
                Assert.Contains("数据库版本：" + LoadConfig.GetConfig(mysql, "DBVer"), strAbout);

                Click(mysql, "btnTiming_Click", f =>
                {
                    Ui.Set(f, "cbOperator", "小王");
                    Ui.Set(f, "tbMinutes", "45");
                    // Starting the timer writes a row to table timing; the form is then closed so
                    // the run ends.
                    Ui.Click(f, "btnStart_Click");
                    f.Close();
                    return true;
                });
                DataRow row = LoadConfig.LoadTiming(mysql).Rows[0];
                Assert.Equal("小王", row["name"]);
                // The minutes are compared as text, so the check holds whatever the column type
                // is.
                Assert.Equal("45", row["minutes"].ToString());
            }
        }
    }
}
