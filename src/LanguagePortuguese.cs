/*
 * Supplies the Portuguese interface text through the ILanguage contract, each member returning one
 * constant literal with no stored state. UseLanguage gives the language's English name and
 * UseSystemLanguage gives the Unity enum for it. The achievement names and descriptions are
 * private getters, and AchievementName and AchievementDesc expose them by id 1 to 8 with an empty
 * string for other ids. NewAchivement wraps a name in the Portuguese announcement sentence.
 */
using UnityEngine;

public class LanguagePortuguese: ILanguage
{
    /// <summary>
    /// Empty, since the class holds only getters over literals.
    /// </summary>
    public LanguagePortuguese ()
    {	
	}

    /// <summary>
    /// Returns the English word "Portuguese"; it pairs with SystemLanguage.Portuguese in the next
    /// property, and both must stay in step.
    /// </summary>
    public string UseLanguage 
	{
		get{
            return "Portuguese";
		}
	}

    public UnityEngine.SystemLanguage UseSystemLanguage
    {
        get
        {
            return SystemLanguage.Portuguese;
        }
    }


	public string LOAD_LEVELS 
	{
		get  {
            return "Por favor, conecte-se à Internet para carregar os novos níveis.";
		}
	}

    public string NEW_LEVELS
    {
        get
        {
            return "Você completou todos os níveis. Em breve nós adicionaremos novos! Você pode encontrar nossos outros jogos interessantes.";
        }
    }

	public string LOAD_LEVELS_ERROR 
	{
		get  {
            return "Houve um erro, escreva em suporte.";
		}
	}

	/// <summary>
	/// Portuguese letter set of 38 letters: each accented form follows its base letter, so A is
	/// followed by Á, Â, Ã and À, C by Ç, and O by Ó, Ô and Õ.
	/// </summary>
	public string ALPHABET
	{
		get  {
            return "AÁÂÃÀBCÇDEÉÊFGHIÍJKLMNOÓÔÕPQRSTUÚVWXYZ";
		}
	}

	/// <summary>
	/// Keeps the token {N} in upper case; nothing here replaces it, so the replacing code has to
	/// match the case.
	/// </summary>
	public string MESSAGE_SHARE
	{
		get	{
			return "I complete level {N} in ";
		}
	}

	public string MESSAGE_REWIND 
	{
		get  {
            return "Todos os níveis completados e as chaves ganhas serão resetados! Tem certeza que deseja fazer isso?";
		}
	}

    public string MESSAGE_NO_MONEY
    {
        get
        {
            return "Não tem chaves suficientes. Recarregue saldo na loja";
        }
    }

    /// <summary>
    /// Ends in a colon and a space so appended text reads as separate from it.
    /// </summary>
    public string MESSAGE_SHARE_FRIEND
    {
        get {
            return "Ajude-me a descobrir o que está na foto! Esta é uma imagem do jogo: ";
        }
    }

    public string MESSAGE_REPORT_SENDED
    {
        get
        {
            return "Sua mensagem foi enviada com sucesso!";
        }
    }

    public string MESSAGE_REQUIRED_FIELD
    {
        get
        {
            return "Obrigatório";
        }
    }

	public string MESSAGE_NO_INTERNET
	{
		get	{
            return "A conexão com a Internet é necessária para esta ação.";
		}
	}

	public string MESSAGE_RATING
	{
		get	{
            return "Você gosta do jogo?";
		}
	}

	public string MESSAGE_RATING_SUCCESS
	{
		get	{
            return "Obrigado! Nós apreciaremos você nos classificar na Play Store.";
		}
	}

	public string MESSAGE_RATING_FAIL
	{
		get	{
            return "Desculpe! Por favor, escreva o que não funcionou para você dessa peça e certamente corrigiremos isso.";
		}
	}

	public string MESSAGE_QUIT
	{
		get	{
            return "Tem certeza de que quer sair do jogo?";
		}
	}

	public string MESSAGE_RATE_US
	{
		get	{
			return "If you like our app, show us some love with a 5-Stars Rating: it really helps.";
		}
	}

	public string MESSAGE_THANK_YOU
	{
		get	{
			return "Thank you!";
		}
	}

	/// <summary>
	/// The \n escape starts a new line after the first sentence.
	/// </summary>
	public string MESSAGE_BAD_RATE
	{
		get	{
			return "Thank you! \nPlease write your opinion, help us become better";
		}
	}

	public string MESSAGE_PERFECT_RATE
	{
		get	{
			return "Rate 5 Stars in Google Play?";
		}
	}

	public string TITLE_LEVEL
	{
		get  {
            return "Nível";
		}
	}

	public string TITLE_WARNING 
	{
		get  {
            return "Atenção por favor!";
		}
	}

	public string TITLE_LANGUAGE
	{
		get  {
            return "Idioma";
		}
	}

	public string TITLE_OOPS
	{
		get {
            return "Ups!";
		}
	}

	public string TITLE_SHARE_FRIEND
	{
		get {
            return "Compartilhe com um amigo";
		}
	}

	public string TITLE_REPORT_BUG
	{
		get {
            return "Reportar um erro";
		}
	}

	public string TITLE_MESSAGE
	{
		get {
            return "Sua mensagem";
		}
	}

	public string TITLE_MESSAGE_PLACEHOLDER
	{
		get {
            return "Digite seu texto...";
		}
	}

	public string TITLE_DAILI_BONUS
	{
		get {
            return "Bônus diário";
		}
	}

	public string TITLE_DAY
	{
		get {
            return "dia";
		}
	}

	public string TITLE_ACHIEVEMENTS
	{
		get {
            return "Conquistas";
		}
	}

	public string TITLE_NO_ADS
	{
		get {
            return "Bloquear anúncios";
		}
	}

	public string TITLE_BANNER
	{
		get {
            return "Obrigado por se juntar a nós";
		}
	}

	public string TITLE_RATE_US 
	{
		get {
			return "Rate Us";
		}
	}

	public string TITLE_OTHER_GAMES 
	{
		get {
			return "Other Our Games";
		}
	}

	public string BUTTON_START
	{
		get  {
            return "JOGAR";
		}
	}

	public string BUTTON_PROMPT
	{
		get  {
            return "Ajuda";
		}
	}

	public string BUTTON_PROMPT_OPEN_LETTER
	{
		get  {
            return "Destape uma letra";
		}
	}

	public string BUTTON_PROMPT_TRASH
	{
		get  {
            return "Excluir letras";
		}
	}

	public string BUTTON_PROMPT_NEXT
	{
		get  {
            return "Complete um nível";
		}
	}

	public string BUTTON_FOR_REWARD
	{
		get {
            return "Para um vídeo";
		}
	}

	public string BUTTON_YES
	{
		get {
            return "Sim";
		}
	}

	public string BUTTON_NO
	{
		get {
            return "Não";
		}
	}

	public string BUTTON_OK 
	{
		get {
			return "OK";
		}
	}

	public string BUTTON_LOAD
	{
		get {
            return "Carregar";
		}
	}

	public string BUTTON_SKIP
	{
		get {
            return "Pular";
		}
	}

	public string BUTTON_IN_SHOP
	{
		get {
            return "Loja";
		}
	}

	public string BUTTON_HELP_FRIEND
	{
		get {
            return "Ajuda de um amigo";
		}
	}

	public string BUTTON_SEND 
	{
		get {
            return "Enviar";
		}
	}

	public string BUTTON_CANCEL 
	{
		get {
            return "Cancelar";
		}
	}

	public string BUTTON_LATER
	{
		get {
            return "Mais tarde";
		}
	}

	public string BUTTON_WRITE
	{
		get {
            return "Escrever";
		}
	}

	public string BUTTON_FIND
	{
		get {
            return "Encontrar";
		}
	}

	public string BUTTON_RATE 
	{
		get {
			return "GIVE 5 STAR";
		}
	}

	/// <summary>
	/// These getters carry no access modifier and are therefore private; only AchievementName and
	/// AchievementDesc read them.
	/// </summary>
	string ACHIEVEMENT_NAME_1
	{
		get {
            return "Adivinhador";
		}
	}

	string ACHIEVEMENT_NAME_2
	{
		get {
            return "Curioso";
		}
	}

	string ACHIEVEMENT_NAME_3
	{
		get {
            return "Descobridor";
		}
	}

	string ACHIEVEMENT_NAME_4
	{
		get {
            return "Inteligente";
		}
	}

	string ACHIEVEMENT_NAME_5
	{
		get {
            return "Persistente";
		}
	}

	string ACHIEVEMENT_NAME_6
	{
		get {
            return "Banqueiro";
		}
	}

	string ACHIEVEMENT_NAME_7
	{
		get {
            return "Malandro";
		}
	}

	string ACHIEVEMENT_NAME_8
	{
		get {
            return "Mestre";
		}
	}

	string ACHIEVEMENT_DESC_1
	{
		get {
            return "Adivinha palavras abrindo 1 quadro";
		}
	}

	string ACHIEVEMENT_DESC_2
	{
		get {
            return "Ver vídeos";
		}
	}

	string ACHIEVEMENT_DESC_3
	{
		get {
            return "Abrir células";
		}
	}

	string ACHIEVEMENT_DESC_4
	{
		get {
            return "Adivinhe letras";
		}
	}

	/// <summary>
	/// The lower-case {n} here differs from the {N} in MESSAGE_SHARE and is returned untouched.
	/// </summary>
	string ACHIEVEMENT_DESC_5
	{
		get {
            return "Jogue por {n} minutos";
		}
	}

	string ACHIEVEMENT_DESC_6
	{
		get {
            return "Ganhe chaves";
		}
	}

	string ACHIEVEMENT_DESC_7
	{
		get {
            return "Use pistas";
		}
	}

	string ACHIEVEMENT_DESC_8
	{
		get {
            return "Níveis completos";
		}
	}

    /// <summary>
    /// Maps id 1 to ACHIEVEMENT_NAME_1 and so on up to 8, so AchievementName(6) returns
    /// "Banqueiro". result begins as string.Empty and the switch has no default, so an id such as
    /// 0, 9 or -1 returns an empty string and throws nothing.
    /// </summary>
    public string AchievementName(int id)
    {
        string result = string.Empty;
        switch (id)
        {
            case 1: result = ACHIEVEMENT_NAME_1; break;
            case 2: result = ACHIEVEMENT_NAME_2; break;
            case 3: result = ACHIEVEMENT_NAME_3; break;
            case 4: result = ACHIEVEMENT_NAME_4; break;
            case 5: result = ACHIEVEMENT_NAME_5; break;
            case 6: result = ACHIEVEMENT_NAME_6; break;
            case 7: result = ACHIEVEMENT_NAME_7; break;
            case 8: result = ACHIEVEMENT_NAME_8; break;
        }

        return result;
    }

    /// <summary>
    /// Mirrors AchievementName for descriptions: AchievementDesc(5) returns "Jogue por {n} minutos"
    /// with the token intact, and ids outside 1 to 8 fall through to string.Empty.
    /// </summary>
    public string AchievementDesc(int id)
    {
        string result = string.Empty;
        switch (id)
        {
            case 1: result = ACHIEVEMENT_DESC_1; break;
            case 2: result = ACHIEVEMENT_DESC_2; break;
            case 3: result = ACHIEVEMENT_DESC_3; break;
            case 4: result = ACHIEVEMENT_DESC_4; break;
            case 5: result = ACHIEVEMENT_DESC_5; break;
            case 6: result = ACHIEVEMENT_DESC_6; break;
            case 7: result = ACHIEVEMENT_DESC_7; break;
            case 8: result = ACHIEVEMENT_DESC_8; break;
        }
        
        return result;
    }

    /// <summary>
    /// Places the name in double quotes inside a fixed Portuguese sentence, so
    /// NewAchivement("Mestre") returns Conquista obtida "Mestre"!. A null name is concatenated as
    /// empty text, leaving empty quotes.
    /// </summary>
    public string NewAchivement(string name)
    {
        return "Conquista obtida \"" + name + "\"!";
    }

}
