#pragma warning disable 1591

namespace DordeVan {
	
	
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::Cross.Pie.Droid.Resource.String.library_name = global::DordeVan.Resource.String.library_name;
			global::NGraphics.Android.Resource.String.library_name = global::DordeVan.Resource.String.library_name;
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int fontPath = 2130771968;
			
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int IxbevoLogo = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int DordeVanMainActivityImage = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int DordeVanSplashImage = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int curriculum = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int desktop = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int etStyle = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int icoAbsent = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int icoAddToCart = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int icoDordeVan = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int icoContactManagement = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int IcoCourse = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int icoCourseRegistration = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int icoDelleteFromCart = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int icoEducationalExperience = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int icoEducationCourses = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int IcoEduExpreience = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int IcoFinancialRecords = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int icoInstallment = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int icoLogout = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int IcoMessages = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int Icon = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int icoPayFees = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int IcoPayment = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int icoPlus = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int icoPrevious = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int icoResiver = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int IcoSender = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int icoSendMessage = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int IcoServices = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int icoShoppingBasket = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int icoSuervey = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int IcoSurvey = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int icoTestCourseDetails = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int IcoTestScore = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int icoTestScores = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int imgDetails = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int imgLogout = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int imgUser = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int logotop = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int MainBackgroundGreen = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int MenuIconStyle = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int MenuItemStyle = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int Messages = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int mortarboard = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int msg30pixel = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int AldelinLogo = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int Passwork = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int statistics = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int StyleBackground = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int stylebtnLogin = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int StylebtnRound = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int stylebtnServiceInGroup = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int stylebtnSetvice = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int styleContactManagementResiver = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int styleContactManagementSender = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int styleContentManagementTextBox = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int StyleIcon = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int styleInstitueNameBackground = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int styleList = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int styleListViewBackground = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int styleLoginControls = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int styleMainActivityBackGround = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int styleMessageContext = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int styleMessageTitle = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int styleStudentInformation = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int StyleText = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int styleTitleColor = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int Unt = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int Username = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int wifi = 2130837573;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0500f3
			public const int BHLogoFreeSpace = 2131034355;
			
			// aapt resource value: 0x7f0500f4
			public const int BHLogoImage = 2131034356;
			
			// aapt resource value: 0x7f0500fe
			public const int BSFreeSpaceLogo = 2131034366;
			
			// aapt resource value: 0x7f0500fd
			public const int BSLogoImage = 2131034365;
			
			// aapt resource value: 0x7f050110
			public const int Chart = 2131034384;
			
			// aapt resource value: 0x7f0500f1
			public const int DordeVanContainer = 2131034353;
			
			// aapt resource value: 0x7f0500f2
			public const int DordeVanLogo = 2131034354;
			
			// aapt resource value: 0x7f0500fb
			public const int RallenorSystemContainer = 2131034363;
			
			// aapt resource value: 0x7f0500fc
			public const int RallenorSystemLogo = 2131034364;
			
			// aapt resource value: 0x7f05002b
			public const int ContactManagementL_MainLinearLayout = 2131034155;
			
			// aapt resource value: 0x7f050034
			public const int ContactManagementListItem_MainLinearLayout = 2131034164;
			
			// aapt resource value: 0x7f050056
			public const int CourseRegisteration_MainLinearLayout = 2131034198;
			
			// aapt resource value: 0x7f05007b
			public const int EducationalExperience_MainLinearLayout = 2131034235;
			
			// aapt resource value: 0x7f050093
			public const int FinancialRecords_MainLinearLayout = 2131034259;
			
			// aapt resource value: 0x7f0500bf
			public const int IlIcon = 2131034303;
			
			// aapt resource value: 0x7f0500be
			public const int IlVertical = 2131034302;
			
			// aapt resource value: 0x7f0500f5
			public const int LoginContainer = 2131034357;
			
			// aapt resource value: 0x7f0500f6
			public const int LoginControls = 2131034358;
			
			// aapt resource value: 0x7f050046
			public const int MainCourseRegisterationLinearLayour = 2131034182;
			
			// aapt resource value: 0x7f0500a6
			public const int MainLinearLayout = 2131034278;
			
			// aapt resource value: 0x7f0500ba
			public const int MainMenuLayout = 2131034298;
			
			// aapt resource value: 0x7f0500e1
			public const int PayFees_MainLinearLayout = 2131034337;
			
			// aapt resource value: 0x7f0500bc
			public const int Row1 = 2131034300;
			
			// aapt resource value: 0x7f0500c6
			public const int Row2 = 2131034310;
			
			// aapt resource value: 0x7f0500cb
			public const int Row3 = 2131034315;
			
			// aapt resource value: 0x7f0500d0
			public const int Row4 = 2131034320;
			
			// aapt resource value: 0x7f0500ec
			public const int Services_MainLinearLayout = 2131034348;
			
			// aapt resource value: 0x7f0500ff
			public const int Survey_MainLinearLayout = 2131034367;
			
			// aapt resource value: 0x7f050109
			public const int TestScores_MainLinearLayout = 2131034377;
			
			// aapt resource value: 0x7f050111
			public const int TxtFactorNumber = 2131034385;
			
			// aapt resource value: 0x7f050112
			public const int TxtFactorPrice = 2131034386;
			
			// aapt resource value: 0x7f050113
			public const int TxtFactorServiceName = 2131034387;
			
			// aapt resource value: 0x7f050114
			public const int btnBascketPayment = 2131034388;
			
			// aapt resource value: 0x7f050115
			public const int btnContactmanageMent_SendMessage = 2131034389;
			
			// aapt resource value: 0x7f050061
			public const int btnCourseRegisteration = 2131034209;
			
			// aapt resource value: 0x7f05001d
			public const int btnDeleteGuid = 2131034141;
			
			// aapt resource value: 0x7f050062
			public const int btnDialogExit = 2131034210;
			
			// aapt resource value: 0x7f050116
			public const int btnDialogServiceGroupExit = 2131034390;
			
			// aapt resource value: 0x7f05008d
			public const int btnFinalPayment = 2131034253;
			
			// aapt resource value: 0x7f0500e3
			public const int btnHome = 2131034339;
			
			// aapt resource value: 0x7f0500fa
			public const int btnLogin = 2131034362;
			
			// aapt resource value: 0x7f05008c
			public const int btnRefuse = 2131034252;
			
			// aapt resource value: 0x7f0500e0
			public const int btnRetry = 2131034336;
			
			// aapt resource value: 0x7f050033
			public const int btnSendMessage = 2131034163;
			
			// aapt resource value: 0x7f0500f0
			public const int btnShowBasket = 2131034352;
			
			// aapt resource value: 0x7f050106
			public const int btnVote = 2131034374;
			
			// aapt resource value: 0x7f050117
			public const int btn_login = 2131034391;
			
			// aapt resource value: 0x7f050118
			public const int btn_vote = 2131034392;
			
			// aapt resource value: 0x7f050000
			public const int calligraphy_tag_id = 2131034112;
			
			// aapt resource value: 0x7f050119
			public const int cbCourseRegisterationSelect = 2131034393;
			
			// aapt resource value: 0x7f050055
			public const int chkCourseRegesteration = 2131034197;
			
			// aapt resource value: 0x7f0500f9
			public const int chkRememberMe = 2131034361;
			
			// aapt resource value: 0x7f05011a
			public const int chk_remember_me = 2131034394;
			
			// aapt resource value: 0x7f0500f8
			public const int etPassword = 2131034360;
			
			// aapt resource value: 0x7f0500f7
			public const int etUsername = 2131034359;
			
			// aapt resource value: 0x7f0500ea
			public const int imgAddToBasket = 2131034346;
			
			// aapt resource value: 0x7f050019
			public const int imgBasket = 2131034137;
			
			// aapt resource value: 0x7f05002a
			public const int imgDeleteToBasket = 2131034154;
			
			// aapt resource value: 0x7f05010d
			public const int imgDetails = 2131034381;
			
			// aapt resource value: 0x7f0500c0
			public const int imgIcon = 2131034304;
			
			// aapt resource value: 0x7f0500ab
			public const int imgLogout = 2131034283;
			
			// aapt resource value: 0x7f05011b
			public const int imgMainActivity_StudentPicture = 2131034395;
			
			// aapt resource value: 0x7f0500df
			public const int imgNoNetwork = 2131034335;
			
			// aapt resource value: 0x7f050004
			public const int imgPeriviousIcon = 2131034116;
			
			// aapt resource value: 0x7f050042
			public const int imgResiver = 2131034178;
			
			// aapt resource value: 0x7f05003e
			public const int imgSender = 2131034174;
			
			// aapt resource value: 0x7f050020
			public const int imgServicePhoto = 2131034144;
			
			// aapt resource value: 0x7f050008
			public const int imgTitleIcon = 2131034120;
			
			// aapt resource value: 0x7f0500af
			public const int imgUserPic = 2131034287;
			
			// aapt resource value: 0x7f05011c
			public const int ivHistoryImageAnswerContactManagement = 2131034396;
			
			// aapt resource value: 0x7f05011d
			public const int ivHistoryImageAskContactManagement = 2131034397;
			
			// aapt resource value: 0x7f05011e
			public const int ivServiceImageServiceInGroupAdapter = 2131034398;
			
			// aapt resource value: 0x7f050027
			public const int lblBascketDiscount = 2131034151;
			
			// aapt resource value: 0x7f050028
			public const int lblBascketFinalPrice = 2131034152;
			
			// aapt resource value: 0x7f050026
			public const int lblBascketMainPrice = 2131034150;
			
			// aapt resource value: 0x7f0500de
			public const int lblMessageContext = 2131034334;
			
			// aapt resource value: 0x7f0500db
			public const int lblMessagesSubject = 2131034331;
			
			// aapt resource value: 0x7f050044
			public const int lblResiverContext = 2131034180;
			
			// aapt resource value: 0x7f05003c
			public const int lblSenderContext = 2131034172;
			
			// aapt resource value: 0x7f0500e8
			public const int lblSerrviceDiscount = 2131034344;
			
			// aapt resource value: 0x7f0500e9
			public const int lblSerrviceFinalPrice = 2131034345;
			
			// aapt resource value: 0x7f0500e7
			public const int lblSerrviceMainPrice = 2131034343;
			
			// aapt resource value: 0x7f0500e5
			public const int lblServiceGroupTitle = 2131034341;
			
			// aapt resource value: 0x7f050024
			public const int lblServiceTitle = 2131034148;
			
			// aapt resource value: 0x7f050006
			public const int lblTitleDescription = 2131034118;
			
			// aapt resource value: 0x7f050029
			public const int linearLayout1 = 2131034153;
			
			// aapt resource value: 0x7f050032
			public const int linearLayout2 = 2131034162;
			
			// aapt resource value: 0x7f050050
			public const int linearLayout3 = 2131034192;
			
			// aapt resource value: 0x7f050085
			public const int linearLayout4 = 2131034245;
			
			// aapt resource value: 0x7f050048
			public const int linearLayout5 = 2131034184;
			
			// aapt resource value: 0x7f050054
			public const int linearLayout6 = 2131034196;
			
			// aapt resource value: 0x7f0500d1
			public const int ll = 2131034321;
			
			// aapt resource value: 0x7f05011f
			public const int llAbsebt = 2131034399;
			
			// aapt resource value: 0x7f0500d2
			public const int llAbsent = 2131034322;
			
			// aapt resource value: 0x7f050012
			public const int llAbsentClassName = 2131034130;
			
			// aapt resource value: 0x7f050013
			public const int llAbsentHistory = 2131034131;
			
			// aapt resource value: 0x7f050015
			public const int llAbsentListItem = 2131034133;
			
			// aapt resource value: 0x7f0500b7
			public const int llAcademyYear = 2131034295;
			
			// aapt resource value: 0x7f050030
			public const int llBodyMessage = 2131034160;
			
			// aapt resource value: 0x7f0500dc
			public const int llBodyMessages = 2131034332;
			
			// aapt resource value: 0x7f050025
			public const int llBodyServiceDescription = 2131034149;
			
			// aapt resource value: 0x7f05000d
			public const int llChoosecourse = 2131034125;
			
			// aapt resource value: 0x7f0500cc
			public const int llContactManagement = 2131034316;
			
			// aapt resource value: 0x7f050036
			public const int llContactMessageContext = 2131034166;
			
			// aapt resource value: 0x7f050120
			public const int llContactSurvey = 2131034400;
			
			// aapt resource value: 0x7f050068
			public const int llContainerCourseName = 2131034216;
			
			// aapt resource value: 0x7f050037
			public const int llContentMessageSection = 2131034167;
			
			// aapt resource value: 0x7f05005b
			public const int llCourseName = 2131034203;
			
			// aapt resource value: 0x7f050079
			public const int llCourseNameEduExp = 2131034233;
			
			// aapt resource value: 0x7f05004b
			public const int llCourseNameRC = 2131034187;
			
			// aapt resource value: 0x7f050121
			public const int llCourseRegisterAdaptor = 2131034401;
			
			// aapt resource value: 0x7f05005f
			public const int llCourseRegisterationFooter = 2131034207;
			
			// aapt resource value: 0x7f050047
			public const int llCourseRegisterationListItem = 2131034183;
			
			// aapt resource value: 0x7f050060
			public const int llCourseRegisterationbtnContainer = 2131034208;
			
			// aapt resource value: 0x7f0500c9
			public const int llCourseRegistration = 2131034313;
			
			// aapt resource value: 0x7f05009c
			public const int llDeadlineInstallment = 2131034268;
			
			// aapt resource value: 0x7f05009e
			public const int llDescriptionInstallment = 2131034270;
			
			// aapt resource value: 0x7f050022
			public const int llDescriptionVertical = 2131034146;
			
			// aapt resource value: 0x7f05007f
			public const int llEducationalExpHistory = 2131034239;
			
			// aapt resource value: 0x7f0500bd
			public const int llEducationalExperience = 2131034301;
			
			// aapt resource value: 0x7f050122
			public const int llEducationalExperienceAdapter = 2131034402;
			
			// aapt resource value: 0x7f050072
			public const int llEducationalExperience_MainLinearLayout = 2131034226;
			
			// aapt resource value: 0x7f05004d
			public const int llEndCR = 2131034189;
			
			// aapt resource value: 0x7f05007d
			public const int llEndDate = 2131034237;
			
			// aapt resource value: 0x7f050073
			public const int llEndEduExp = 2131034227;
			
			// aapt resource value: 0x7f050123
			public const int llFactorHistory = 2131034403;
			
			// aapt resource value: 0x7f05008e
			public const int llFactorTitle = 2131034254;
			
			// aapt resource value: 0x7f050083
			public const int llFactorTitleMain = 2131034243;
			
			// aapt resource value: 0x7f0500cd
			public const int llFinancialRecord = 2131034317;
			
			// aapt resource value: 0x7f050124
			public const int llFinancialRecordRow_Background = 2131034404;
			
			// aapt resource value: 0x7f050096
			public const int llFinancialRecords = 2131034262;
			
			// aapt resource value: 0x7f050097
			public const int llFinancialRecordsListItem = 2131034263;
			
			// aapt resource value: 0x7f050101
			public const int llFormBody = 2131034369;
			
			// aapt resource value: 0x7f050002
			public const int llFormTitleContainer = 2131034114;
			
			// aapt resource value: 0x7f0500b5
			public const int llFullName = 2131034293;
			
			// aapt resource value: 0x7f0500c1
			public const int llIconText = 2131034305;
			
			// aapt resource value: 0x7f0500c3
			public const int llInstallment = 2131034307;
			
			// aapt resource value: 0x7f050125
			public const int llInstallmentAdapter = 2131034405;
			
			// aapt resource value: 0x7f0500a1
			public const int llInstallmentListItem = 2131034273;
			
			// aapt resource value: 0x7f05009f
			public const int llInstalmentHistory = 2131034271;
			
			// aapt resource value: 0x7f05000f
			public const int llListTitles = 2131034127;
			
			// aapt resource value: 0x7f050010
			public const int llListTitlesContainer = 2131034128;
			
			// aapt resource value: 0x7f0500aa
			public const int llLogot = 2131034282;
			
			// aapt resource value: 0x7f050126
			public const int llLogout = 2131034406;
			
			// aapt resource value: 0x7f0500a9
			public const int llLogoutContainer = 2131034281;
			
			// aapt resource value: 0x7f050001
			public const int llMainAbsentLinearLayout = 2131034113;
			
			// aapt resource value: 0x7f050081
			public const int llMainFactorLayout = 2131034241;
			
			// aapt resource value: 0x7f05007e
			public const int llMasterName = 2131034238;
			
			// aapt resource value: 0x7f050049
			public const int llMasterNameCR = 2131034185;
			
			// aapt resource value: 0x7f050077
			public const int llMasterNameEduExp = 2131034231;
			
			// aapt resource value: 0x7f0500bb
			public const int llMenuRow1 = 2131034299;
			
			// aapt resource value: 0x7f0500c5
			public const int llMenuRow2 = 2131034309;
			
			// aapt resource value: 0x7f0500ca
			public const int llMenuRow3 = 2131034314;
			
			// aapt resource value: 0x7f0500cf
			public const int llMenuRow4 = 2131034319;
			
			// aapt resource value: 0x7f05002f
			public const int llMessageBody = 2131034159;
			
			// aapt resource value: 0x7f050035
			public const int llMessageContainer = 2131034165;
			
			// aapt resource value: 0x7f0500dd
			public const int llMessageContext = 2131034333;
			
			// aapt resource value: 0x7f05002e
			public const int llMessageEditor = 2131034158;
			
			// aapt resource value: 0x7f05001b
			public const int llMessageHistory = 2131034139;
			
			// aapt resource value: 0x7f0500c4
			public const int llMessages = 2131034308;
			
			// aapt resource value: 0x7f0500d5
			public const int llMessagesListItem = 2131034325;
			
			// aapt resource value: 0x7f050107
			public const int llPieChart = 2131034375;
			
			// aapt resource value: 0x7f050003
			public const int llPreviousIcon_Absent = 2131034115;
			
			// aapt resource value: 0x7f050017
			public const int llPreviousIcon_Basket = 2131034135;
			
			// aapt resource value: 0x7f05002c
			public const int llPreviousIcon_ContactManageMent = 2131034156;
			
			// aapt resource value: 0x7f050057
			public const int llPreviousIcon_CourseRegisteration = 2131034199;
			
			// aapt resource value: 0x7f05007c
			public const int llPreviousIcon_EducationalExperience = 2131034236;
			
			// aapt resource value: 0x7f050082
			public const int llPreviousIcon_Factor = 2131034242;
			
			// aapt resource value: 0x7f050094
			public const int llPreviousIcon_FinancialRecords = 2131034260;
			
			// aapt resource value: 0x7f05009a
			public const int llPreviousIcon_Installment = 2131034266;
			
			// aapt resource value: 0x7f050127
			public const int llPreviousIcon_InstallmentLayout = 2131034407;
			
			// aapt resource value: 0x7f0500d4
			public const int llPreviousIcon_MessagesLayout = 2131034324;
			
			// aapt resource value: 0x7f0500ee
			public const int llPreviousIcon_Products = 2131034350;
			
			// aapt resource value: 0x7f050018
			public const int llPreviousIcon_Services = 2131034136;
			
			// aapt resource value: 0x7f050100
			public const int llPreviousIcon_Survey = 2131034368;
			
			// aapt resource value: 0x7f050128
			public const int llPreviousIcon_TestCourseDetails = 2131034408;
			
			// aapt resource value: 0x7f05010a
			public const int llPreviousIcon_TestScores = 2131034378;
			
			// aapt resource value: 0x7f050129
			public const int llPrevious_Factor = 2131034409;
			
			// aapt resource value: 0x7f05009d
			public const int llPriceInstallment = 2131034269;
			
			// aapt resource value: 0x7f050102
			public const int llRadioGroup = 2131034370;
			
			// aapt resource value: 0x7f050040
			public const int llResiverContainer = 2131034176;
			
			// aapt resource value: 0x7f050043
			public const int llResiverContext = 2131034179;
			
			// aapt resource value: 0x7f050045
			public const int llResiverFreeSapace = 2131034181;
			
			// aapt resource value: 0x7f050041
			public const int llResiverIcon = 2131034177;
			
			// aapt resource value: 0x7f05003f
			public const int llResiverSection = 2131034175;
			
			// aapt resource value: 0x7f050091
			public const int llRowNum = 2131034257;
			
			// aapt resource value: 0x7f0500a8
			public const int llSchoolName = 2131034280;
			
			// aapt resource value: 0x7f050039
			public const int llSenderContainer = 2131034169;
			
			// aapt resource value: 0x7f05003b
			public const int llSenderContext = 2131034171;
			
			// aapt resource value: 0x7f05003a
			public const int llSenderFreeSapace = 2131034170;
			
			// aapt resource value: 0x7f050038
			public const int llSenderSection = 2131034168;
			
			// aapt resource value: 0x7f050021
			public const int llServiceDescriptionContainer = 2131034145;
			
			// aapt resource value: 0x7f0500e4
			public const int llServiceGroupItemContainer = 2131034340;
			
			// aapt resource value: 0x7f05012a
			public const int llServiceInGroupAdapter = 2131034410;
			
			// aapt resource value: 0x7f05001e
			public const int llServiceItemContainer = 2131034142;
			
			// aapt resource value: 0x7f0500e6
			public const int llServiceListItem_MainLinearLayout = 2131034342;
			
			// aapt resource value: 0x7f050023
			public const int llServiceTitle = 2131034147;
			
			// aapt resource value: 0x7f05001f
			public const int llServiceimgContainer = 2131034143;
			
			// aapt resource value: 0x7f0500ce
			public const int llServices = 2131034318;
			
			// aapt resource value: 0x7f05000b
			public const int llSpinChooseCourese = 2131034123;
			
			// aapt resource value: 0x7f050009
			public const int llSpinner = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int llSpinnerContainer = 2131034122;
			
			// aapt resource value: 0x7f050052
			public const int llStartCR = 2131034194;
			
			// aapt resource value: 0x7f050058
			public const int llStartDate = 2131034200;
			
			// aapt resource value: 0x7f050075
			public const int llStartEduExp = 2131034229;
			
			// aapt resource value: 0x7f05009b
			public const int llStatusInstallment = 2131034267;
			
			// aapt resource value: 0x7f0500a7
			public const int llStudentInformation = 2131034279;
			
			// aapt resource value: 0x7f05008a
			public const int llSumTitle = 2131034250;
			
			// aapt resource value: 0x7f050087
			public const int llSumTotalContainer = 2131034247;
			
			// aapt resource value: 0x7f050088
			public const int llSumTotalTitle = 2131034248;
			
			// aapt resource value: 0x7f0500c7
			public const int llSurvey = 2131034311;
			
			// aapt resource value: 0x7f0500b3
			public const int llTenderCode = 2131034291;
			
			// aapt resource value: 0x7f0500b2
			public const int llTenderCodeContainer = 2131034290;
			
			// aapt resource value: 0x7f050065
			public const int llTestCourseDetails = 2131034213;
			
			// aapt resource value: 0x7f050067
			public const int llTestScoreDetails = 2131034215;
			
			// aapt resource value: 0x7f0500c8
			public const int llTestScores = 2131034312;
			
			// aapt resource value: 0x7f05010c
			public const int llTestScoresListItem = 2131034380;
			
			// aapt resource value: 0x7f0500d7
			public const int llTitleContainer = 2131034327;
			
			// aapt resource value: 0x7f050005
			public const int llTitleDescription = 2131034117;
			
			// aapt resource value: 0x7f0500d8
			public const int llTitleFreeSpace = 2131034328;
			
			// aapt resource value: 0x7f050007
			public const int llTitleIcon = 2131034119;
			
			// aapt resource value: 0x7f0500d6
			public const int llTitleMessages = 2131034326;
			
			// aapt resource value: 0x7f0500da
			public const int llTitleSubject = 2131034330;
			
			// aapt resource value: 0x7f0500b0
			public const int llUserInformation = 2131034288;
			
			// aapt resource value: 0x7f0500b1
			public const int llUserInformationContainer = 2131034289;
			
			// aapt resource value: 0x7f0500ae
			public const int llUserPic = 2131034286;
			
			// aapt resource value: 0x7f05012b
			public const int ll_back_test_score_history = 2131034411;
			
			// aapt resource value: 0x7f05012c
			public const int ll_previous_icon_survey = 2131034412;
			
			// aapt resource value: 0x7f05012d
			public const int ll_previous_icon_test_scores = 2131034413;
			
			// aapt resource value: 0x7f05012e
			public const int ll_skip_survey_result = 2131034414;
			
			// aapt resource value: 0x7f050105
			public const int llbtnVote = 2131034373;
			
			// aapt resource value: 0x7f0500ad
			public const int llinformation = 2131034285;
			
			// aapt resource value: 0x7f05003d
			public const int llsenderIcon = 2131034173;
			
			// aapt resource value: 0x7f05012f
			public const int loginControls = 2131034415;
			
			// aapt resource value: 0x7f050014
			public const int lvAbsentHistory = 2131034132;
			
			// aapt resource value: 0x7f05001c
			public const int lvBascketHistory = 2131034140;
			
			// aapt resource value: 0x7f05005e
			public const int lvCourseRegisteration = 2131034206;
			
			// aapt resource value: 0x7f050063
			public const int lvDialogServiceGroup = 2131034211;
			
			// aapt resource value: 0x7f050080
			public const int lvEducationalExpHistory = 2131034240;
			
			// aapt resource value: 0x7f050130
			public const int lvEducationalExperienceHistory = 2131034416;
			
			// aapt resource value: 0x7f050086
			public const int lvFactor = 2131034246;
			
			// aapt resource value: 0x7f050095
			public const int lvFinancialRecords = 2131034261;
			
			// aapt resource value: 0x7f050131
			public const int lvHistoryMessagesContactManagement = 2131034417;
			
			// aapt resource value: 0x7f050132
			public const int lvInstallment = 2131034418;
			
			// aapt resource value: 0x7f0500a0
			public const int lvInstallmentHistory = 2131034272;
			
			// aapt resource value: 0x7f05002d
			public const int lvMessageHistory = 2131034157;
			
			// aapt resource value: 0x7f0500ed
			public const int lvServiceHistory = 2131034349;
			
			// aapt resource value: 0x7f0500ef
			public const int lvServiceInGroupHistory = 2131034351;
			
			// aapt resource value: 0x7f05010b
			public const int lvTextScoreHistory = 2131034379;
			
			// aapt resource value: 0x7f050133
			public const int lv_test_score_history = 2131034419;
			
			// aapt resource value: 0x7f0500d3
			public const int msgl_MainLinearLayout = 2131034323;
			
			// aapt resource value: 0x7f050108
			public const int myPie = 2131034376;
			
			// aapt resource value: 0x7f050104
			public const int rgSurvey = 2131034372;
			
			// aapt resource value: 0x7f050134
			public const int rg_survey = 2131034420;
			
			// aapt resource value: 0x7f0500b9
			public const int scrollView1 = 2131034297;
			
			// aapt resource value: 0x7f05000c
			public const int spnChooseCourse = 2131034124;
			
			// aapt resource value: 0x7f050066
			public const int svTestCourseDetails = 2131034214;
			
			// aapt resource value: 0x7f05000e
			public const int textView1 = 2131034126;
			
			// aapt resource value: 0x7f050084
			public const int textView2 = 2131034244;
			
			// aapt resource value: 0x7f050099
			public const int textView3 = 2131034265;
			
			// aapt resource value: 0x7f050098
			public const int textView4 = 2131034264;
			
			// aapt resource value: 0x7f050135
			public const int tvFinancialRecordRow_Cost = 2131034421;
			
			// aapt resource value: 0x7f050136
			public const int tvFinancialRecordRow_DateFa = 2131034422;
			
			// aapt resource value: 0x7f050137
			public const int tvFinancialRecordRow_NameBank = 2131034423;
			
			// aapt resource value: 0x7f050138
			public const int tvFinancialRecordRow_TypeCost = 2131034424;
			
			// aapt resource value: 0x7f050139
			public const int tvMessageHistory_Date = 2131034425;
			
			// aapt resource value: 0x7f05013a
			public const int tvMessageHistory_Text = 2131034426;
			
			// aapt resource value: 0x7f05013b
			public const int tvMessageHistory_Title = 2131034427;
			
			// aapt resource value: 0x7f05013c
			public const int txtAboutCourses_TestCourseDitails = 2131034428;
			
			// aapt resource value: 0x7f050016
			public const int txtAbsentClassName = 2131034134;
			
			// aapt resource value: 0x7f050011
			public const int txtAbsentDate = 2131034129;
			
			// aapt resource value: 0x7f05013d
			public const int txtAbsentStatus = 2131034429;
			
			// aapt resource value: 0x7f0500b8
			public const int txtAcademyYear = 2131034296;
			
			// aapt resource value: 0x7f05013e
			public const int txtAdditionalHours_TestCourseDitails = 2131034430;
			
			// aapt resource value: 0x7f05006c
			public const int txtAvgScore = 2131034220;
			
			// aapt resource value: 0x7f05006d
			public const int txtAvgScoreTitle = 2131034221;
			
			// aapt resource value: 0x7f05001a
			public const int txtBasketCount = 2131034138;
			
			// aapt resource value: 0x7f05013f
			public const int txtBeginOfCourse_EducationalExperienceAdapter = 2131034431;
			
			// aapt resource value: 0x7f050090
			public const int txtBuyDescription = 2131034256;
			
			// aapt resource value: 0x7f05008f
			public const int txtBuyPrice = 2131034255;
			
			// aapt resource value: 0x7f05004e
			public const int txtCostCR = 2131034190;
			
			// aapt resource value: 0x7f05005c
			public const int txtCourseName = 2131034204;
			
			// aapt resource value: 0x7f05007a
			public const int txtCourseNameEduExp = 2131034234;
			
			// aapt resource value: 0x7f05004c
			public const int txtCourseNameRC = 2131034188;
			
			// aapt resource value: 0x7f050069
			public const int txtCourseNameTitle = 2131034217;
			
			// aapt resource value: 0x7f050140
			public const int txtCourseOutline_TestCourseDitails = 2131034432;
			
			// aapt resource value: 0x7f05006a
			public const int txtCourseScore = 2131034218;
			
			// aapt resource value: 0x7f05006b
			public const int txtCourseScoreTitle = 2131034219;
			
			// aapt resource value: 0x7f050141
			public const int txtCourseTitle_EducationalExperienceAdapter = 2131034433;
			
			// aapt resource value: 0x7f0500a3
			public const int txtDateLineInstallment = 2131034275;
			
			// aapt resource value: 0x7f0500a5
			public const int txtDescriptionInstallment = 2131034277;
			
			// aapt resource value: 0x7f050142
			public const int txtDetailsServiceServiceInGroupAdapter = 2131034434;
			
			// aapt resource value: 0x7f05004f
			public const int txtDiscountCR = 2131034191;
			
			// aapt resource value: 0x7f050143
			public const int txtDiscountPrice = 2131034435;
			
			// aapt resource value: 0x7f05005a
			public const int txtEndDate = 2131034202;
			
			// aapt resource value: 0x7f050074
			public const int txtEndEduExp = 2131034228;
			
			// aapt resource value: 0x7f050144
			public const int txtEndOfCourse_EducationalExperienceAdapter = 2131034436;
			
			// aapt resource value: 0x7f050089
			public const int txtFactor = 2131034249;
			
			// aapt resource value: 0x7f050051
			public const int txtFinalCR = 2131034193;
			
			// aapt resource value: 0x7f050145
			public const int txtFinalPrice = 2131034437;
			
			// aapt resource value: 0x7f0500b6
			public const int txtFullname = 2131034294;
			
			// aapt resource value: 0x7f0500c2
			public const int txtIcon = 2131034306;
			
			// aapt resource value: 0x7f0500d9
			public const int txtMSGDate = 2131034329;
			
			// aapt resource value: 0x7f050146
			public const int txtMainActivity_ClassName = 2131034438;
			
			// aapt resource value: 0x7f050147
			public const int txtMainActivity_InstituteName = 2131034439;
			
			// aapt resource value: 0x7f050148
			public const int txtMainActivity_StudentFirstName = 2131034440;
			
			// aapt resource value: 0x7f050149
			public const int txtMainActivity_StudentLastName = 2131034441;
			
			// aapt resource value: 0x7f05005d
			public const int txtMasterName = 2131034205;
			
			// aapt resource value: 0x7f050053
			public const int txtMasterNameCR = 2131034195;
			
			// aapt resource value: 0x7f050078
			public const int txtMasterNameEduExp = 2131034232;
			
			// aapt resource value: 0x7f05006e
			public const int txtMaxScoer = 2131034222;
			
			// aapt resource value: 0x7f05006f
			public const int txtMaxScoreTitle = 2131034223;
			
			// aapt resource value: 0x7f050070
			public const int txtMinScore = 2131034224;
			
			// aapt resource value: 0x7f050071
			public const int txtMinScoreTitle = 2131034225;
			
			// aapt resource value: 0x7f050031
			public const int txtMultiContextMessage = 2131034161;
			
			// aapt resource value: 0x7f0500a4
			public const int txtPriceInstallment = 2131034276;
			
			// aapt resource value: 0x7f050103
			public const int txtQuestion = 2131034371;
			
			// aapt resource value: 0x7f050092
			public const int txtRowNum = 2131034258;
			
			// aapt resource value: 0x7f0500ac
			public const int txtSchoolName = 2131034284;
			
			// aapt resource value: 0x7f05010e
			public const int txtScore = 2131034382;
			
			// aapt resource value: 0x7f0500eb
			public const int txtServiceDesc = 2131034347;
			
			// aapt resource value: 0x7f050064
			public const int txtServiseItems = 2131034212;
			
			// aapt resource value: 0x7f050059
			public const int txtStartDate = 2131034201;
			
			// aapt resource value: 0x7f05004a
			public const int txtStartDateCR = 2131034186;
			
			// aapt resource value: 0x7f050076
			public const int txtStartEduExp = 2131034230;
			
			// aapt resource value: 0x7f0500a2
			public const int txtStatusInstallment = 2131034274;
			
			// aapt resource value: 0x7f05008b
			public const int txtSumTitle = 2131034251;
			
			// aapt resource value: 0x7f05014a
			public const int txtTeacherName_EducationalExperience = 2131034442;
			
			// aapt resource value: 0x7f0500b4
			public const int txtTenderCode = 2131034292;
			
			// aapt resource value: 0x7f05010f
			public const int txtTestName = 2131034383;
			
			// aapt resource value: 0x7f05014b
			public const int txtTitle_TestCourseDitails = 2131034443;
			
			// aapt resource value: 0x7f05014c
			public const int txtViewCourseRegisteraionAdaptorStartDate = 2131034444;
			
			// aapt resource value: 0x7f05014d
			public const int txtViewCourseRegisterationAdaptorDiscount = 2131034445;
			
			// aapt resource value: 0x7f05014e
			public const int txtViewCourseRegisterationAdaptorFinalPrice = 2131034446;
			
			// aapt resource value: 0x7f05014f
			public const int txtViewCourseRegisterationAdaptorPrice = 2131034447;
			
			// aapt resource value: 0x7f050150
			public const int txtViewCourseRegisterationAdaptoreEducationCenter = 2131034448;
			
			// aapt resource value: 0x7f050151
			public const int txtViewCourseRegistertionAdaptorNameCourse = 2131034449;
			
			// aapt resource value: 0x7f050152
			public const int txtViewHistoryAnswerContactManagement = 2131034450;
			
			// aapt resource value: 0x7f050153
			public const int txtViewHistoryAskContactManagement = 2131034451;
			
			// aapt resource value: 0x7f050154
			public const int txtViewInstallmentDate = 2131034452;
			
			// aapt resource value: 0x7f050155
			public const int txtViewInstallmentNotyet = 2131034453;
			
			// aapt resource value: 0x7f050156
			public const int txtViewInstallmentPrice = 2131034454;
			
			// aapt resource value: 0x7f050157
			public const int txtViewInstructorCoursesHistoryAdapterCoursName = 2131034455;
			
			// aapt resource value: 0x7f050158
			public const int txtViewMyPersonalityTestExamResultScoreHistoryDialogCalendar = 2131034456;
			
			// aapt resource value: 0x7f050159
			public const int txtViewMyPersonalityTestExamResultScoreHistoryDialogHour = 2131034457;
			
			// aapt resource value: 0x7f05015a
			public const int txtViewMyPersonalityTestExamResultScoreHistoryDialogScore = 2131034458;
			
			// aapt resource value: 0x7f05015b
			public const int txtViewMyPersonalityTestExamResultScoreHistoryDialogTitle = 2131034459;
			
			// aapt resource value: 0x7f05015c
			public const int txtViewMyPersonalityTestExamResultScoreHistoryDialogType = 2131034460;
			
			// aapt resource value: 0x7f05015d
			public const int txtViewNameServiceServiceInGroupAdapter = 2131034461;
			
			// aapt resource value: 0x7f05015e
			public const int txtViewPrice = 2131034462;
			
			// aapt resource value: 0x7f05015f
			public const int txtWeeklyDate_TestCourseDitails = 2131034463;
			
			// aapt resource value: 0x7f050160
			public const int txt_password = 2131034464;
			
			// aapt resource value: 0x7f050161
			public const int txt_survey_question = 2131034465;
			
			// aapt resource value: 0x7f050162
			public const int txt_test_score_date = 2131034466;
			
			// aapt resource value: 0x7f050163
			public const int txt_test_score_text_subject = 2131034467;
			
			// aapt resource value: 0x7f050164
			public const int txt_test_score_text_test_score_id = 2131034468;
			
			// aapt resource value: 0x7f050165
			public const int txt_username = 2131034469;
			
			// aapt resource value: 0x7f0500e2
			public const int wvPayFees = 2131034338;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int AbsentLayout = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int AbsentListItemLayout = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int BasketLayout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int BasketListItemLayout = 2130903043;
			
			// aapt resource value: 0x7f030020
			public const int ContactManagement = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int ContactManagementHistoryLayout = 2130903073;
			
			// aapt resource value: 0x7f030004
			public const int ContactManagementLayout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int ContactManagementListItemLayout = 2130903045;
			
			// aapt resource value: 0x7f030022
			public const int CourseRegisteration = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int CourseRegisterationLayout = 2130903075;
			
			// aapt resource value: 0x7f030006
			public const int CourseRegisterationListItemLayout = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int CourseRegistrationLayout = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int DialogServiceGroup = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int DialogServiceGroupListItemLayout = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int DialogTestCourseDetailsLayout = 2130903050;
			
			// aapt resource value: 0x7f030024
			public const int EducationalExperience = 2130903076;
			
			// aapt resource value: 0x7f03000b
			public const int EducationalExperience0ListItemLayout = 2130903051;
			
			// aapt resource value: 0x7f030025
			public const int EducationalExperienceAdapter = 2130903077;
			
			// aapt resource value: 0x7f03000c
			public const int EducationalExperienceLayout = 2130903052;
			
			// aapt resource value: 0x7f030026
			public const int Factor = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int FactorHistory = 2130903079;
			
			// aapt resource value: 0x7f03000d
			public const int FactorLayout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int FactorListItemLayout = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int FinancialRecordsLayout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int FinancialRecordsListItemLayout = 2130903056;
			
			// aapt resource value: 0x7f030028
			public const int FinancialRecordsRow = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int InstallmentAdapter = 2130903081;
			
			// aapt resource value: 0x7f030011
			public const int InstallmentLayout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int InstallmentListItemLayout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int Main = 2130903059;
			
			// aapt resource value: 0x7f03002a
			public const int MainLayout = 2130903082;
			
			// aapt resource value: 0x7f030014
			public const int MessagesLayout = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int MessagesListItemLayout = 2130903061;
			
			// aapt resource value: 0x7f03002b
			public const int MessagesRow = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int MyPersonalityTestExamResultScoreHistoryDialog = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int NoNetworkActivity = 2130903085;
			
			// aapt resource value: 0x7f030016
			public const int NoNetworkLayout = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int PayFeesLayout = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int ServiceGroupListItem = 2130903064;
			
			// aapt resource value: 0x7f03002e
			public const int ServiceInGroup = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int ServiceInGroupAdapter = 2130903087;
			
			// aapt resource value: 0x7f030019
			public const int ServiceListItemLayout = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int ServicesGroupLayout = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int ServicesInGroupLayout = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int SplashLayout = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int SurveyLayout = 2130903069;
			
			// aapt resource value: 0x7f030030
			public const int TestScoreHistoryCustomListLayout = 2130903088;
			
			// aapt resource value: 0x7f03001e
			public const int TestScoresLayout = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int TestScoresListItemLayout = 2130903071;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f040002
			public const int ApplicationName = 2130968578;
			
			// aapt resource value: 0x7f040004
			public const int GUID = 2130968580;
			
			// aapt resource value: 0x7f040001
			public const int Hello = 2130968577;
			
			// aapt resource value: 0x7f040003
			public const int PortalName = 2130968579;
			
			// aapt resource value: 0x7f040000
			public const int library_name = 2130968576;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
