/// <summary>
/// Holds path strings for prefabs and textures. Scenes.Register keys each prefab builder by one of
/// these prefab paths, so changing a path here also changes the key the builder is registered
/// under. The level grid shows the star textures with a number after the path, as
/// "Textures/LogoStar1".
/// </summary>
public static class ResourceObject {
	public const string levelObject = "Prefabs/LevelBlock";
	public const string levelLogoObject = "Prefabs/LevelLogo";
	public const string buttonPopupObject = "Prefabs/ButtonPopup";
	public const string popUpRemoveLetterObject = "Prefabs/PopUpRemoveLetter";
	public const string popUpShowHintLetterObject = "Prefabs/PopUpShowHintLetter";
	public const string popUpPassLogoObject = "Prefabs/PopUpPassLogo";
	public const string checkHintPopup = "Prefabs/CheckHintPopup";
	public const string watchAdsPopup = "Prefabs/WatchAdsPopup";
	public const string infoPopupObject = "Prefabs/InfoPopup";
	public const string messageBoxObject = "Prefabs/MessageBox";
	public const string wrongAnswerMessageObject = "Prefabs/WrongAnswerMessage";
	public const string messageButtonObject = "Prefabs/MessageButton";
	public const string rateUsDialog = "Prefabs/RateUsDialog";
	public const string resetGame = "Prefabs/ResetGame";
	public const string lockedStageDialogBox = "Prefabs/LockedStageDialogBox";

	public const string logoStar = "Textures/LogoStar";
	public const string logoStarComplete = "Textures/LogoStarComplete";
	public const string selectedLetterButton = "?";
}
