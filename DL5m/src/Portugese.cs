/*
 * Holds the Portuguese display strings as one fixed array and hands them out by position.
 * GetMessage is the only way in: it indexes the private array directly, so the meaning of each
 * number is fixed solely by where its text sits in the list. Adjacent literals joined with + form
 * a single entry, while each comma starts a new one.
 */
namespace DL5m
{
	/// <summary>
	/// Inglese - English
	/// Portugese - Português
	/// </summary>
	internal class Portugese
	{
		/// <summary>
		/// Entry order is the whole contract: inserting, removing or reordering a line shifts the
		/// index of every entry after it. Repeated texts, such as the two "Relatório de Fusão"
		/// entries and the several "Conexão" entries, are still separate slots. Counting from zero,
		/// "Menu" is 0, "&lt;&lt; Voltar" is 8 and "Próximo &gt;&gt;" is 9. The long drag-procedure
		/// text built with + across two lines, ending in "\"Ajustar Arraste: a ", counts as one
		/// slot. Several entries begin or end with a space, such as "a " and " Pontos de registro",
		/// or embed \n, \r\n and escaped quotes; keep those intact when editing. The field
		/// initializer runs per instance, so each Portugese object builds its own copy of the
		/// array.
		/// </summary>
		private string[] strMessage = {
         "Menu", "Saída", "Ajustes", "Salvar", "Cancelar", "Idioma", "Configuração", "Operador",
         "<< Voltar", "Próximo >>", "Permitir mudança para Inglês", "Mudar data e hora",
         "ID #:", "Trabalho #:", "Fusão #:",
         "Maquina", "ID:", "Modelo:", "Área do Pistão:", "Não Relacionado", 
         "Processo", "Tipo de Fusão:", "Especificação:", "Aquecedor", "Fusão de Topo",
         "Fusão de Sela", "Fusão de parede Dupla", "ASTM Standard F2620",

         "Simples PI alta", "Simples PI baixa", "Dupla PI baixa", "British Gas PE100/PE80",
         "British Profuse", "British Water PE100/PE80",
         "Unidades de Pressão:", "Unidades de Temperatura:", "Material:",
         "Tamanho:", "Espessura:",
         "Pressão Interfacial", "Lábio", "Aquecer", "Fusão",
         "Resfriamento", "Tubo",
     
         "Em breve...",
         "Este recurso será implementado no futuro.",
     
         "Notas (Opcional)", "Mais caracteres podem ser inseridos após a fusão..",
         "Número de caracteres restantes: ",
     
         "Pressão de Arraste",
         "Ajustar Arraste", "a ", "Calculado",
         "Siga o procedimento correto para determinar o arraste\n em seguida pulse\n"+
         "\"Ajustar Arraste: a ", "\npara pressão de arraste como padrão\nou pulse\n\"Ajustar Arraste: Calculado\"",
     
         "Preparação",
         "Lábio:\nAquecimento:\nFusão:\nResfriamento:",
         "Pressione \"Registro > Início\" Para começar o registro, feche o carro de mordaças para aquecer o tubo.",
         "Registrando...", "Transcorrido ", "Reiniciar Cronômetro", "Parar", "Sim",
         " Pontos de registro", "registro...", "Iniciar",
     
         "Relatório de Fusão", "Relatório", "Licença do Software",
         "Introduza abaixo o número de licença de 20-caracteres em grupos de 5 caracteres:",
         "Se você não tem o número de licença, por favor contate AlreTix e forneça o número de série.: ",
         "Sobre", "Direitos Autorais",

         "Relatório de Fusão", "Abrir/Fechar", "Trabalho", "Fusão", "Por", "em", "para", "Data/Hora: ",
         "Fusão Nº.: ", "Trabalho Nº.: ", "Operador: ", "Maq. ID: ", "Modelo: ", "Área do Pistão: ",
         "Tubo: ", "Página", "Notas", "Pressões", " e Tempos", "PIF", "Recomendado",
         "Computador: ", "Software: ", "Firmware: ", "Calibração: ",
         "Gráfico Inicial", "Faixa de Busca", "Gráfico de Retirada do Aquecedor (localização aproximada)", "Resumo Gráfico",
         "Pontos de registro", "Minutos", "Segundos",

         "Abrir...", "Fim", "Adicionar Anotações", "Uma vez adicionadas, as anotaciones no podran ser modificadas o eliminadas.",
         "Pode adicionar", "caracteres", "Tem certeza de que deseja descartar notas inseridas?", "Por favor Confirmar",

         "e Tempos", "Utilizar esta informação para a próxima fusão?",
         "Próxima Fusão", "Não",
     
         "Conexão", "Conexão de Serviço", "Conexão T", "Conexão de Derivação", "Conexão T água",
         "Principal", "Saída", "Base", "Redonda", "Retangular", "Forças mostradas na etiqueta",
         "Calcular Pressões", "Base da conexão", "Parâmetros", "Forças mostradas na etiqueta", "OD",
         "Diâmetro do furo da base", "Comprimento da base", "Largura da base", "Pol.",
     
         "Forças", "Não Info", "Erro", 
         "Calibrar", "Erro Comun.", "Tubo Externo", "Tubo Interno", "Tipo",
         "Inválida", "Não calibrado", "Desconhecido", "CRC Erro",

         "Pronto para registro", "Calibre a máquina com os parámetros calculados.",
         "Use as setas arriba/abaixo para registrar a temperatura do aquecedor.",
         "Indicador Externo", "Outro", "Range", "mínimo", "Use as teclas de seta para cima/para baixo para selecionar a pressão interfacial", "Pressão Interfacial",

         "Versão dados incorretos", "Junção em curva", "Área do tubo", "Cordão Inicial",
         "Aquecimento", "Cordão Mínimo", "Resfriamento",
     
         "Selecione uma das seguintes opções",
         "Ängulo", "Primeiro desvio da junção 'Y'", "Pontos de dados múltiplos. ",

         "Obtendo Posição GPS...", "Sem Sinal",
         "Localização do GPS Não Registrado ", "Status do GPS",

         "Foto", "Você tem certeza que deseja deletar esta foto?", "Você tem certeza de que deseja substituir esta foto?",

         "Código de barras Inválido!", "Atenção!",
         "Coordenadas do GPS não podem ser alterada depois de gravadas.", "Por favor, confirme novamente",

         "Você tem certeza que deseja adicionar as coordenadas do GPS para esta localidade?",
         "Foto não pode ser alterada depois de salva no relatório.",
         "Você tem certeza que deseja salvar esta foto ao relatório?",
         "Adicionar foto (Opcional)",
     
         "Excluir todos os relatórios...",
         "Você tem certeza que deseja excluir todos os relatórios?",
         "Excluir todos os relatórios?",
         "Não há arquivos de relatórios!",
         "Você tem muitos relatórios comuns!",
         "Apenas os primeiros 2000 relatórios serão mostrados. Por favor faça o download e backup de seus relatórios em seguida excluí-los do DataLogger®.",
         "Ferramentas",
         "Abrindo conexão...",
         "Nenhum cartão SD ou dispositivo externo de armazenamento encontrado!",
         "Não é possível criar pasta externa",
         "Copiando o arquivo ",
         "Falha ao copiar arquivo ",
         "Arquivos copiados para ",
         "Pasta de arquivo vazio.",
     
         "A pasta de origem não existe!",
         "Carregando informações...",
         "Erro de atualização de informações!",
         "Conexão com a Internet expirou!",
         "Conexão com a Internet falhou!",
         "Última versão instalada. Atualização não é obrigatória",
         "Número de versão inválido: 0",
         "Conectando à Internet...",
         "abrindo arquivo...",
         "Baixando...",
         "Arquivo baixado.",
         "Download mal sucedido!",
         "Reiniciar o computador?",
         "Por favor, confirme",

         "Seleções",
         "1) Atualização de Software - certificar-se de que a conexão com a Internet está disponível através da conexão sem fio ou " +
         "Mobile Device Center (lembre-se de clicar em \"Conectar sem configurar o dispositivo\")",
         "Toque em \"Seleções > Atualização do Software\" para se conectar automaticamente à Internet, fazer o download do novo software, se houver, siga o prompt na tela para instalar a atualização. Finalmente, toque em \" Iniciar> AlreTix DL5m\" para executar o novo software.",
         "2) Copiar arquivos de relatório para armazenamento externo como SD Card ou drive USB." +
         " Instale um cartão SD ou ligado um adaptador USB com um pen drive.",
         " Toque em \"Seleções> Copiar arquivos de relatório\" copiar automaticamente os arquivos da memória do computador para o dispositivo de armazenamento externo." +
         "..",
         "3) Reiniciar o computador - reinicie o computador no caso do WiFi ou outro componente parar de responder.",
         "Atualização de Software",
         "Copiar os arquivos de relatório",
         "Reiniciar o computador",
         "Ajuda",
         
        "Digitalização de código de barras", 
        "A/D Offset: ", 
        "Mais...", 
        "Pressão zero offset", 
         "Tem certeza de que quer zerar a pressão offset?", 
         "Desconecte a fonte de pressão hidráulica antes de prosseguir.",
         "Você tem certeza que deseja ajustar a pressão offset?",
         "Está fora da faixa de ajuste permitida (-30psi to 30psi)!",
      
         "Atualização de Software", 
         "Novo software baixado.\nGostaria de atualizar agora?",

         "Conta", "Opções", "Registrado", "Novo",
         "É necessária uma conta para enviar automaticamente os relatórios para o DataLogger® Vault™.\n\nPor favor, configure uma nova conta ou use uma conta registrada.",

         "Não enviado para o DataLogger® Vault™", "Aguardando para ser enviado", "Enviados para AlreTix DataLogger® Vault™", " Conjuntos de relatórios enviados para AlreTix DataLogger® Vault™.",
         "Solicitando informações do DataLogger® Vault™...", 
         "DataLogger® Vault™ falhou na resposta!",
         "Enviando...",
         "Conta de Usuário ", 
         "É necessário uma conta de usuário DataLogger®  Vault™ para prosseguir.", "Usuário...", "Nome de usuário", "Senha", "Primeiro Nome", "Sobrenome", "Endereço de Email", "Nome da Empresa", "Número de Telefone",
         "O nome de usuário deve ter pelo menos 4 caracteres.", 
         "A senha deve ter pelo menos 6 caracteres.", 
         "O nome de usuário ou senha não é válido.\r\n\r\nPor favor, tente novamente!",
         "Conta de usuário verificado.",

         "Excluir...",
         "Tem certeza de que deseja apagar o nome de usuário e senha armazenadas no DataLogger® Vault™ ?",
         "Nome de usuário e senha excluído do deste dispositivo.",

         "Status do Vault™",
         "Conta do Vault™", 
         "Enviar Relatórios...", 
         "Concluído", 
         "Software não atualizado!",

         "Solda com:", 
         "Tubo Idêntico", 
         "Tubo Novo", 
         "Conexão", 
         "Ocorreu um erro desconhecido. O computador irá reiniciar!",

         "AlreTix ID", "ID AlreTix Inválido! Por favor tente novamente, ou avance com um registro em branco.",
         "Leitor de Código de Barras",
         "Selecione 30, 60, ou 90 segundos por polegada do diametro para calcular o tempo de resfriamento.", 
         " É este o local final repouso da junta do tubo?",
         "seg/pol do diâmetro",
         "Siga o procedimento adequado para medir a pressão de arraste, em seguida, toque em \"Definir Arraste\" e \"Próximo >>\"",
         "Lembrete de calibração ", "Última calibração:", "Expirará em breve.", "Expirado!",
         "O dispositivo transmissor de pressão deve ser enviado para a AlreTix ou a um Centro de Serviço Autorizado a cada 12 meses para calibração afim de garantir a precisão.",
         "Você pode desativar este lembrete no Menu> Configurações.",
         "Lado Conexão ", "Lado Tubo",
         
        "Insufficient Data!",
        "Insufficient Bead-up Time!",
        "Insufficient Heat Soak Time!",
        "Insufficient Fuse Time!",
        "Insufficient Cool Time!",
        "Exceeded Open/Close Time!",
        "",
      };

		/// <summary>
		/// Returns the entry at Inx without a bounds check of its own; a negative index, or one at
		/// or past the array length, raises IndexOutOfRangeException from the array access. For
		/// example, GetMessage(9) returns "Próximo &gt;&gt;".
		/// </summary>
		public string GetMessage(int Inx)
		{
			// The returned string is immutable, so callers cannot alter the table through it.
			return strMessage[Inx];
		}

	}
}
